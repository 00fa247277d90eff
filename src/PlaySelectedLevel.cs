/*
 * Handles level selection. Touch and mouse handlers raycast from Cam and store the hit collider's
 * name in LevelToPlay and the static LevelToPlay2. A touched level, or a FromLevelButton message,
 * starts the fader, disables colliders and after one second begins loading the PlayArea scene
 * asynchronously, while Update shows the load progress. A mouse press sends ChangeColor to the hit
 * collider, and a release over the same collider sends ResetColor.
 */
using UnityEngine;

public class PlaySelectedLevel : MonoBehaviour {
	public string LevelToPlay;
	/// <summary>
	/// It is static, so the chosen name outlives this scene and stays readable after PlayArea
	/// loads.
	/// </summary>
	public static string LevelToPlay2;
	public Camera Cam;

	/// <summary>
	/// This is set only in LoadNextLevel, right after async is assigned, so Update reads async only
	/// once it exists.
	/// </summary>
	public bool nextlevel;
	public TextMesh progressText;

	private AsyncOperation async;
	public float prog;
	public GameObject FaderObj;
	public AudioClip PlaySound;

	public string ObName;
	public string LevelName;


	void Start () {
		
	}

	void TouchInput(){
		int count = PRIDALIN.InputX.touchCount;
		for( int i = 0; i < count; i++ )
		{
			Touch touch = Input.GetTouch( i );

			if(touch.phase == TouchPhase.Began){
				Ray myray =Cam.ScreenPointToRay(touch.position); 
				RaycastHit hitinfo;
				// Only colliders within 1000 units of the camera count.
				if(Physics.Raycast(myray,out hitinfo,1000f)){
				
					Collider hitCollider = hitinfo.collider;
					string hitName = hitCollider.name;
					print(hitName);
					LevelToPlay = hitName;
					LevelToPlay2 = LevelToPlay;

					// The navigation buttons still overwrite LevelToPlay, but they do not start a
					// level.
					if(hitName!="Next" && hitName!="Previous" && hitName!="BackToHome"){
						FaderObj.SendMessage ("FIn");
						// The one-second delay lets the fade run before loading begins.
						Invoke ("NowStart", 1f);
						gameObject.SendMessage ("DisableCollider");
					}

				}
			}

		}
	}

	void MouseInputDown(){
		if (PRIDALIN.InputX.GetMouseButtonDown (0)) {
			Ray myray = Cam.ScreenPointToRay (PRIDALIN.InputX.mousePosition);

			RaycastHit hitinfo = new RaycastHit ();

			if (Physics.Raycast (myray, out hitinfo)) {
				Debug.DrawLine (transform.position, myray.direction * 1000, Color.yellow);
				Collider hitCollider = hitinfo.collider;
				string hitName = hitCollider.name;	

				LevelToPlay = hitName;
				LevelToPlay2 = LevelToPlay;
				print (hitName);

				if(hitName!="Next" && hitName!="Previous" && hitName!="BackToHome"){
					hitCollider.SendMessage ("ChangeColor", SendMessageOptions.DontRequireReceiver);
				}

			}
		}
	}

	void MouseInput(){
		if (PRIDALIN.InputX.GetMouseButtonUp(0)) {
			Ray myray = Cam.ScreenPointToRay (PRIDALIN.InputX.mousePosition);

			RaycastHit hitinfo = new RaycastHit ();

			if (Physics.Raycast (myray, out hitinfo)) {
				Debug.DrawLine (transform.position, myray.direction * 1000, Color.yellow);
				Collider hitCollider = hitinfo.collider;
				string hitName = hitCollider.name;
				print ("up : " + hitName);
				// The reset happens only when the release lands on the collider whose name
				// MouseInputDown stored.
				if (hitName == LevelToPlay) {
					print ("up : " + hitName);
					hitCollider.SendMessage ("ResetColor", SendMessageOptions.DontRequireReceiver);
				}

			}
		}

	}




	void Update () {
		if (nextlevel) {
			// Progress runs from 0 to 1 and is shown as a rounded-up percentage. For example,
			// 0.423 shows "Loading: 43%".
			progressText.text = "Loading: " + Mathf.Ceil (async.progress * 100) + "%";
		}

	}

	void LevelLoading(){
		
	}


	void InvokerAfterSound(){
	}

	public void LoadNextLevel(int LevelNo){
		LevelNo = 2;
		// Loads the scene named PlayArea.
		async = Application.LoadLevelAsync ("PlayArea");
		nextlevel = true;
	}

	void NowStart(){
		LoadNextLevel (2);
	}

	void FromLevelButton(string LevelName){
		LevelToPlay = LevelName;	
		LevelToPlay2 = LevelToPlay;
		GetComponent<AudioSource>().PlayOneShot (PlaySound);
		// The fader is activated first if it is hidden, before the FIn message is sent to it.
		if(!FaderObj.activeSelf){
			FaderObj.SetActive(true);
		}
		FaderObj.SendMessage ("FIn");
		Invoke ("NowStart", 1f);
		gameObject.SendMessage ("DisableCollider");
		
	}

}
