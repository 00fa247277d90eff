/*
 * Drags whichever collider a touch begins on. The object moves by how far the touch's projection
 * onto a plane has travelled since the last frame; the plane passes through this object, normal to
 * its up axis.
 */
using UnityEngine;
using PRIDALIN;

public class DragObject : MonoBehaviour {

public GUIText message;

Transform pickedObject;
Vector3 lastPlanePoint;

void Start()
{

}

void Update()
{
	Plane plane = new Plane(transform.up, transform.position);

	foreach(Touch touch in InputX.touches)
	{

		Ray ray = Camera.main.ScreenPointToRay(touch.position);
		float hitDist = 0.0f;
		plane.Raycast(ray, out hitDist);
		Vector3 planePoint = ray.GetPoint(hitDist);

		if (touch.phase == TouchPhase.Began)
		{
			RaycastHit hit = new RaycastHit();

			if (Physics.Raycast(ray, out hit, 1000.0f))
			{
				pickedObject = hit.transform;
				lastPlanePoint = planePoint;
			}
			else
			{
				pickedObject = null;
			}
		}

		if (touch.phase == TouchPhase.Moved)
		{

			if (pickedObject != null)
			{	
				// Adding the plane-point delta, rather than snapping to the point, keeps the grab
				// offset. All touches share pickedObject and lastPlanePoint.
				pickedObject.position = pickedObject.position + (planePoint - lastPlanePoint);
				lastPlanePoint = planePoint;
			}

		}

		if (touch.phase == TouchPhase.Ended)
		{
			pickedObject = null;

		}
	}
}
}
