/*
 * Draws this object's camera frustum in red as a gizmo and, on the first draw, looks up an object
 * named Cube into go1.
 */
using UnityEngine;

public class LocateOnce : MonoBehaviour 
{
	public GameObject go1;
	public bool isReferenced = false;
	void Start ()
	{
	
	}
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawFrustum(Vector3.zero, GetComponent<Camera>().fieldOfView, GetComponent<Camera>().farClipPlane, GetComponent<Camera>().nearClipPlane, GetComponent<Camera>().aspect);
		if(!isReferenced)
		{
		    print("Called Once");
			go1 = GameObject.Find("Cube");
			// Gizmo drawing repeats often, so the flag limits the Find to once.
			isReferenced = true;
		}
	}
	
}
