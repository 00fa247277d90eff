/*
 * Handles taps on the level-failed screen. Each frame, a click or new touch casts a ray from this
 * object's camera, and the name of the hit collider picks Retry, Home or More. Each choice first
 * plays a sound through BaseToSound, and Home and More then act after a 0.2-second Invoke.
 */
using UnityEngine;
using PRIDALIN;

public class LevelFailedScript : MonoBehaviour {

    public GameObject LevelFailed;
    public GameObject BaseToSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (InputX.GetMouseButtonDown(0) ||
 (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {

            Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
            RaycastHit hit;
            hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(transform.position, ray.direction * 1000, Color.yellow);
                string hitName = hit.collider.name;

                if (hitName == "Retry")
                {

                    BaseToSound.SendMessage("PlayPauseSound");
                    // Retry does nothing beyond the sound and hiding the LevelFailed panel.
                    LevelFailed.SetActive(false);
                }

                else if (hitName == "Home")
                {
                    BaseToSound.SendMessage("PlayPauseSound");
                    Invoke("HomeAfterSound", 0.2f);
                }

                else if (hitName == "More")
                {
                    BaseToSound.SendMessage("PlayPauseSound");
                    Invoke("MoreAfterSound", 0.2f);
                }
            }
        }
	
	}

    void MoreAfterSound()
    {
        Application.OpenURL("http://www.moregames.example/apps/moregames.html");
    }

    void HomeAfterSound()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }
}
