/*
 * Casts a ray from this object's camera on each mouse press or beginning touch and reacts to hits
 * on NextLevel, PreviousLevel or ReplayLevel by playing a sound and hiding the completed screen;
 * only NextLevel also tells ZombieCenter to unlock the next level. Each time the component is
 * enabled it asks ZombieCenter to reset the zombies, without requiring a receiver.
 */
using UnityEngine;

public class LevelCompletedScript : MonoBehaviour {
	
	public GameObject LevelCompletedScreen;
	public GameObject ZombieCenter;
	public GameObject BaseToSound;

	// Use this for initialization
	void Start ()
	{}

	void OnEnable ()
	{
		ZombieCenter.SendMessage("ResetZombieAfterLevelComplete", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update ()
	{
		MouseInput();
	}

	void MouseInput ()
	{
		// && binds tighter than ||, so this reads as a mouse press, or at least one touch whose
		// first touch has just begun; the ray still uses mousePosition in both cases.
		if (PRIDALIN.InputX.GetMouseButtonDown(0) || PRIDALIN.InputX.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == TouchPhase.Began)
		{
			Ray ray = GetComponent<Camera>().ScreenPointToRay(PRIDALIN.InputX.mousePosition);
			RaycastHit hit = new RaycastHit();
			
			if(Physics.Raycast(ray, out hit))
			{
				Debug.DrawLine(transform.position, ray.direction*1000, Color.yellow);
				Collider hitObject = hit.collider;
				string hitObjectName = hitObject.name;
				
				if(hitObjectName == "NextLevel")
				{
					BaseToSound.SendMessage("PlayPauseSound");
					LevelCompletedScreen.SetActive(false);
					ZombieCenter.SendMessage("UnlockNextLevel");
				}
				if(hitObjectName == "PreviousLevel")
				{
					BaseToSound.SendMessage("PlayPauseSound");
					LevelCompletedScreen.SetActive(false);
					print (hitObjectName);
				}
				if(hitObjectName == "ReplayLevel")
				{
					BaseToSound.SendMessage("PlayPauseSound");
					LevelCompletedScreen.SetActive(false);
					print (hitObjectName);
				}
			}
		}
	}
}
