/*
 * Keeps the sound state in the static IsSoundOn. Shortly after Start it applies that state to
 * AudioListener.volume and the music button, and SoundManage toggles it. LoadNextLevel starts
 * loading scene 1 asynchronously, and Update then shows the progress as a rounded-up percentage.
 */
using UnityEngine;

public class NewSplash : MonoBehaviour {
	public bool nextlevel;
	public TextMesh progressText;
	AsyncOperation async;
	public float prog;
	public static bool IsSoundOn = true;
	public AudioClip ClickSound;
	public GameObject MusicBtn;
	
	void Start () {
		Invoke("SoundCheking", 0.01f);		
	}
	
	void SoundCheking() {
		if(IsSoundOn) {
			AudioListener.volume = 1;
			// DontRequireReceiver avoids an error when the button has no MusicOn handler.
			MusicBtn.SendMessage("MusicOn",SendMessageOptions.DontRequireReceiver);
		}
		else if (!IsSoundOn) {	
			AudioListener.volume = 0;
			MusicBtn.SendMessage("MusicOff",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Update () {
		if(nextlevel) {
			// Ceil turns a progress of 0.123 into 12.3 and then 13, so the text reads "Loading:
			// 13%".
			progressText.text = "Loading: " + Mathf.Ceil(async.progress*100f) + "%";
		}
	}
	
	
	void PlayClickSound() {
		GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}
	
	public void LoadNextLevel(int LevelNo) {
		
		LevelNo = 1;
		
		async  =  Application.LoadLevelAsync(1);
		nextlevel = true;
	}
	
	void SoundManage() {
		
		if(IsSoundOn) {
			Invoke("OnSoundClick", 0.01f);
		}
		else if (!IsSoundOn) {
			// Volume is restored at once. The button message and the flag update follow 0.01 s
			// later in OnSoundClick2.
			AudioListener.volume = 1;
			Invoke("OnSoundClick2", 0.01f);
		}

	}
	void OnSoundClick() {
		AudioListener.volume = 0;
		MusicBtn.SendMessage("MusicOff");
		IsSoundOn = false;
	}
	void OnSoundClick2() {
		print("on sound click 2");
		MusicBtn.SendMessage("MusicOn");
		IsSoundOn = true;
	}
	
}
