/*
 * On each new touch whose ray hits any collider within 1000 units, moves Bomb under the touch
 * point at its current depth in camera space.
 */
using UnityEngine;
using PRIDALIN;

public class GrabObj : MonoBehaviour
{
	public GameObject Bomb,Lighting,Meat;
	public Camera Cam;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		TouchInput();	
	}
	void TouchInput()
	{
		int touches = InputX.touchCount;
		for(int i = 0; i < touches; i ++)
		{
		Touch finger = Input.GetTouch(i);
		if(finger.phase ==  TouchPhase.Began)
		{
			Ray ray = Cam.ScreenPointToRay(finger.position);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 1000))
			{
				Vector3 bombInCameraSpace = Cam.transform.InverseTransformPoint(Bomb.transform.position);
				// The hit collider's name is only printed; Bomb moves whichever collider was hit.
				print(hit.collider.name);
				Bomb.transform.position = Cam.ScreenToWorldPoint(new Vector3(finger.position.x,finger.position.y,bombInCameraSpace.z));
			}
		}
		}
	
	}
}
