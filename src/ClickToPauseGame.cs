/*
 * Polls for a left click or a touch that began this frame, casts a ray from this object's camera
 * through the pointer, and compares the name of the first collider hit with "Pause".
 */
using UnityEngine;
using PRIDALIN;

public class ClickToPauseGame : MonoBehaviour {

    public GameObject PauseScreen;
    public GameObject ControllerCam;
    public GameObject PowerCam;
    public GameObject BaseToSound;

	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {

        ClickAndPause();
	
	}


    void ClickAndPause()
    {
        if (InputX.GetMouseButtonDown(0) ||
     (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {

            // Needs a Camera on this same GameObject, and the ray uses InputX.mousePosition for
            // touches as well as clicks.
            Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
            RaycastHit hit;
            hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
                string hitName = hit.collider.name;

                if (hitName == "Pause")
                {

                }

            }
        }
    }

}
