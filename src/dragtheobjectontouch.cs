/*
 * Moves dragobject to the world point under any moving touch, keeping its own z, and shows the
 * touch's screen position. Requests 60 frames per second.
 */
using UnityEngine;
using PRIDALIN;

public class dragtheobjectontouch : MonoBehaviour {

public GUIText debugtext;
public GameObject dragobject;

public Vector2 realworldposition;

	void Awake()
	{
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(InputX.touchCount > 0)
		{
		foreach(Touch touch in InputX.touches)
			{
				
			if(touch.phase == TouchPhase.Moved)
				{	
					debugtext.text = touch.position.ToString();
					// The Vector2 converts with z of 0, so the point is taken at zero distance
					// from the camera; only x and y are used.
					realworldposition = Camera.main.ScreenToWorldPoint(touch.position);
					dragobject.transform.position = new Vector3(realworldposition.x,realworldposition.y,dragobject.transform.position.z);
				}
			
			
			} 
		}
	}
}
