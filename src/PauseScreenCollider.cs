/*
 * Runs the pause screen's Home, Reload, Resume and Sound buttons, choosing behaviour by this
 * object's name. Pressing and releasing send ClickEffect and DefaultSetting to give the button its
 * pressed look. A completed click resumes play, reloads the level state, loads the splash scene or
 * toggles sound. Every path except Sound tells PauseScreen to turn off its button colliders and,
 * now or after a delay, clears PlayAreaColliders.IsPaused.
 */
using UnityEngine;

public class PauseScreenCollider : MonoBehaviour
{
	public GameObject PauseScreen,PowerStation,MainCam,ZombieCenter,ControllerCam,Soundbtn;
	public GameObject BaseToSound;
	public GameObject FaderObj;
	void Start () 
	{
	
	}
	void OnMouseDown()
	{
		if(this.gameObject.name == "HomeP" || this.gameObject.name == "Reload" || this.gameObject.name == "Resume" || this.gameObject.name == "Sound"){
			this.gameObject.SendMessage("ClickEffect");
		}
	}
	void OnMouseUp(){
		if(this.gameObject.name == "HomeP" || this.gameObject.name == "Reload" || this.gameObject.name == "Resume" || this.gameObject.name == "Sound"){
			this.gameObject.SendMessage("DefaultSetting");
		}
	}
	void Update () 
	{
	}
	/// <summary>
	/// Undoes PlayAreaColliders.PauseTheGame: clears the flag, hides the panel, re-enables the
	/// controller camera and broadcasts ResumeTimeController to everything under ZombieCenter.
	/// </summary>
	public void ResumeTheGame()
	{
		PlayAreaColliders.IsPaused = false;
		DisablePauseCollider();
		this.gameObject.SendMessage("DefaultSetting");
		BaseToSound.SendMessage("PlayPauseSound");
		PauseScreen.SetActive(false);
		ControllerCam.SetActive(true);
		ZombieCenter.BroadcastMessage("ResumeTimeController");
	}
	void OnMouseUpAsButton ()
	{
		if(this.gameObject.name == "HomeP")
		{
			this.gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			DisablePauseCollider();
			// The 0.2 s delay lets the click sound start before the scene load replaces this
			// scene.
			Invoke("HomeAfterSound",0.2f);
		}
		else if(this.gameObject.name == "Reload")
		{	
			// Sets the same flags as the Retry button in PlayAreaColliders; while MoveDown is set,
			// Update there keeps the Pause button's collider off.
			UpperPowerAnimation.MoveDown = true;
			UpperPowerAnimation.MoveRight = true;
			RightPowerAnimation.MovePowerLeft = true;
			DisablePauseCollider();
			this.gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			// The fader is activated first, because SendMessage does not reach inactive objects.
			if(!FaderObj.activeSelf)
			{
				FaderObj.SetActive (true);
			}
			FaderObj.SendMessage("FdOut");
			Invoke("ReloadAfterSound",0.2f);
		}
		else if(this.gameObject.name == "Resume")
		{	
			ResumeTheGame();
		}
		else if(this.gameObject.name == "Sound")
		{
			this.gameObject.SendMessage("DefaultSetting");
			// The material swap and volume change happen 0.02 s later in SoundManager.
			Invoke("SoundManager",0.02f);
		}
		
	}
	void NowResume()
	{
		ZombieCenter.BroadcastMessage ("ResumeTimeController");
	}
	void HomeAfterSound()
	{
		PlayAreaColliders.IsPaused = false;
		Application.LoadLevel ("#1SplashScreen");
	}
	/// <summary>
	/// Finishes the reload: clears the pause flag, hides the panel, reactivates the controller
	/// camera and power station, and asks the zombie objects and controller camera to reset before
	/// time resumes.
	/// </summary>
	void ReloadAfterSound()
	{
		PlayAreaColliders.IsPaused = false;
		BaseToSound.SendMessage("PlayPauseSound");
		PauseScreen.SetActive(false);
		ControllerCam.SetActive(true);
		PowerStation.SetActive(true);
		ZombieCenter.SendMessage("ResetKilledCounter");
		ZombieCenter.BroadcastMessage("ResetAfterReload");
		ZombieCenter.BroadcastMessage("ResumeTimeController");
		ControllerCam.SendMessage("ResetLevelBallAfterReload");
	}
	
	/// <summary>
	/// Flips the shared NewSplash.IsSoundOn flag and sets the global AudioListener volume to 0 or 1
	/// to match, muting or restoring every source at once.
	/// </summary>
	void SoundManager()
	{
		if(NewSplash.IsSoundOn)
		{
			Soundbtn.SendMessage("DisableSoundMat");
			NewSplash.IsSoundOn = false;
			AudioListener.volume = 0;
			print("Click " + NewSplash.IsSoundOn);
		}
		else if(!NewSplash.IsSoundOn)
		{
			Soundbtn.SendMessage("EnableSoundMat");
			NewSplash.IsSoundOn = true;
			AudioListener.volume = 1;
		}
	}
	void DisablePauseCollider()
	{
		PauseScreen.SendMessage ("PauseDisable");
	}
	/// <summary>
	/// PauseScrrenScript broadcasts these, turning the button's collider off while an action runs
	/// and back on when the panel is enabled.
	/// </summary>
	void DeactivateColls()
	{
		this.gameObject.GetComponent<Collider>().enabled = false;
	}
	void ActivateColls()
	{
		this.gameObject.GetComponent<Collider>().enabled = true;
	}
}
