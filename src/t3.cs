/*
 * Logs a line on each frame the mouse drags over this object's collider; its press and click
 * handlers do nothing.
 */
using UnityEngine;
using PRIDALIN;

public class t3 : MonoBehaviour {

	private Vector3 screenPoint;
       private Vector3 offset;
       public Camera cam;

       public bool CanDrag = false;
       public bool CanTouch = true;
	
       void Start()
       {
	
       }

	void Update () {
	
	}

	 void OnMouseDown()
    {
    }

    void OnMouseDrag()
    {
    	print("hm");
    }

    void OnMouseUpAsButton()
    {
    }
}
