/*
 * When AnimateTouchObj runs, releasing the left mouse button sends ClickEffect to the collider hit
 * within 100 units of the cursor ray.
 */
using UnityEngine;
using PRIDALIN;

public class NewClick : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	}
	void AnimateTouchObj()
	{
		if(InputX.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			if (Physics.Raycast (Camera.main.ScreenPointToRay (InputX.mousePosition), out hit,100)) 
			{
				Collider hitCollider = hit.collider;
				print(hitCollider.name);
				// By default SendMessage expects a receiver, so a hit object without ClickEffect
				// logs an error.
				hitCollider.SendMessage("ClickEffect");
			}
		}
	}
}
