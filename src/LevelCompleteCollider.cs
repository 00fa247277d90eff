/*
 * Drives the level-completed buttons, told apart by game object name: NextLevel, PreviousLevel and
 * ReplayLevel. Press and release forward ClickEffect and DefaultSetting to other components; a
 * completed click starts the power animations, fades out, plays a sound and, 0.2 seconds later,
 * resets stars, hides the screen and tells ZombieCenter to advance, go back or just resume. A
 * separate cycle hides a button for two seconds, then keeps PreviousLevel hidden on level 1 and
 * NextLevel hidden on level 60.
 */
using UnityEngine;

public class LevelCompleteCollider : MonoBehaviour {
	
	public GameObject LevelCompletedScreen;
	public GameObject ZombieCenter;
	public GameObject BaseToSound;
	public GameObject StarCam;
	public GameObject FaderObj;

	// Use this for initialization
	void Start () {
	}

	void OnMouseDown ()
	{
		if(gameObject.name == "NextLevel" || gameObject.name == "PreviousLevel" || gameObject.name == "ReplayLevel")
		{
			// This SendMessage requires a receiver, so a ClickEffect handler must exist on this
			// object or Unity logs an error.
			gameObject.SendMessage("ClickEffect");
		}
	}
	
	void OnMouseUp ()
	{
		if(gameObject.name == "NextLevel" || gameObject.name == "PreviousLevel" || gameObject.name == "ReplayLevel")
		{
			gameObject.SendMessage("DefaultSetting");
		}
	}
	
	void OnMouseUpAsButton ()
	{
		if(gameObject.name == "NextLevel")
		{
			UpperPowerAnimation.MoveDown = true;
			UpperPowerAnimation.MoveRight = true;
			RightPowerAnimation.MovePowerLeft = true;		
			if(!FaderObj.activeSelf)
				FaderObj.SetActive(true);
			FaderObj.SendMessage("FdOut");
			gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			// Invoke calls NextLevelAfterSound by name 0.2 seconds later, after the sound has been
			// started.
			Invoke("NextLevelAfterSound", 0.2f);
		}
		else if(gameObject.name == "PreviousLevel")
		{
			UpperPowerAnimation.MoveDown = true;
			UpperPowerAnimation.MoveRight = true;
			RightPowerAnimation.MovePowerLeft = true;
			if(!FaderObj.activeSelf)
				FaderObj.SetActive(true);
			FaderObj.SendMessage("FdOut");
			gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			Invoke("PreviousLevelAfterSound", 0.2f);
		}
		else if(gameObject.name == "ReplayLevel")
		{
			UpperPowerAnimation.MoveDown = true;
			UpperPowerAnimation.MoveRight = true;
			RightPowerAnimation.MovePowerLeft = true;
			if(!FaderObj.activeSelf)
				FaderObj.SetActive(true);
			FaderObj.SendMessage("FdOut");
			gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			Invoke("ReplayLevelAfterSound", 0.2f);
		}
	}

	void NextLevelAfterSound ()
	{
		// StarCam may have no ResetAllStars handler; DontRequireReceiver keeps that from logging
		// an error.
		StarCam.SendMessage("ResetAllStars", SendMessageOptions.DontRequireReceiver);
		LevelCompletedScreen.SetActive(false);
		ZombieCenter.SendMessage("UnlockNextLevel");
		// BroadcastMessage reaches ZombieCenter and all its children, and unlike the star reset it
		// requires a receiver.
		ZombieCenter.BroadcastMessage("ResumeTimeController");
	}
	void PreviousLevelAfterSound ()
	{
		StarCam.SendMessage("ResetAllStars", SendMessageOptions.DontRequireReceiver);
		LevelCompletedScreen.SetActive(false);
		ZombieCenter.SendMessage("PlayPreLevel");
		ZombieCenter.BroadcastMessage("ResumeTimeController");
	}
	void ReplayLevelAfterSound ()
	{
		StarCam.SendMessage("ResetAllStars", SendMessageOptions.DontRequireReceiver);
		// Replay sends no level-change message, so only the timer resumes and the same level
		// continues.
		ZombieCenter.BroadcastMessage("ResumeTimeController");
		LevelCompletedScreen.SetActive(false);
	}

	/// <summary>
	/// Hides and disables the button, then hands the decision to show it again to EnableCollider
	/// after 2 seconds.
	/// </summary>
	void DisableColliderFor3Sec ()
	{
		gameObject.GetComponent<Collider>().enabled = false;
		gameObject.GetComponent<Renderer>().enabled = false;
		Invoke("EnableCollider", 2f);
	}

	void EnableCollider ()
	{
		// For example, with currentLevelNo2 at 1 PreviousLevel stays hidden, at 60 NextLevel stays
		// hidden, and any other case shows the button again.
		if(TouchToKill.currentLevelNo2 == 1 && gameObject.name == "PreviousLevel")
		{
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
		}
		else if(TouchToKill.currentLevelNo2 == 60 && gameObject.name == "NextLevel")
		{
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<Renderer>().enabled = true;
			gameObject.GetComponent<Collider>().enabled = true;
		}
	}
}
