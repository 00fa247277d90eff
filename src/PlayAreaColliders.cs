/*
 * Runs the in-game Pause, Home, More and Retry buttons, choosing behaviour by this object's name,
 * and owns IsPaused. Pressing and releasing send ClickEffect and DefaultSetting to give the button
 * its pressed look. A completed click pauses the game, loads the splash scene after the click
 * sound, or restarts the level through the fader and LevelFailed. While UpperPowerAnimation moves
 * up or down, Update keeps the Pause collider off so the game cannot pause mid-animation.
 */
using UnityEngine;

public class PlayAreaColliders : MonoBehaviour 
{
	public GameObject BaseToSound,ZombieCenter,PauseScreen,ControllerCam,PowerCam,FaderObj,LevelFailed;
	/// <summary>
	/// Shared pause flag. PauseTheGame here sets it, and Resume, Reload and HomeP on the pause screen
	/// clear it.
	/// </summary>
	public static bool IsPaused=false;
	void Start () 
	{		
		
	}
	void OnMouseDown()
	{
		if(this.gameObject.name == "Pause" || this.gameObject.name == "Home" || this.gameObject.name == "More" || this.gameObject.name == "Retry"){
			this.gameObject.SendMessage("ClickEffect");
		}
	}
	void OnMouseUp(){
		if(this.gameObject.name == "Pause" || this.gameObject.name == "Home" || this.gameObject.name == "More" || this.gameObject.name == "Retry"){
			this.gameObject.SendMessage("DefaultSetting");
		}
	}
	public void PauseTheGame()
	{
		// Unity's null check is also true for a destroyed object; if no object named ZombieCenter
		// exists either, the broadcast below throws.
		if(!ZombieCenter){
			ZombieCenter = GameObject.Find("ZombieCenter");
		}
		ZombieCenter.BroadcastMessage("PauseTheGame2");
		this.gameObject.SendMessage("DefaultSetting");
		// The panel is activated before OnEnableByPause is sent, since an inactive object would
		// not receive it. Activating it also runs OnEnable there, re-enabling the pause buttons'
		// colliders.
		PauseScreen.SetActive(true);
		PauseScreen.SendMessage("OnEnableByPause");
		ControllerCam.SetActive (false);
		BaseToSound.SendMessage ("PlayPauseSound");
		IsPaused = true;
	}
	public void ResumeTheGame()
	{
		
	}
	void OnMouseUpAsButton ()
	{
		if(this.gameObject.name == "Pause")
		{
			PauseTheGame();
		}
		else if(this.gameObject.name == "Home")
		{	this.gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			Invoke("HomeAfterSound",0.2f);
		}
		else if(this.gameObject.name == "More")
		{	this.gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			Invoke("MoreAfterSound",0.2f);
		}
		else if(this.gameObject.name == "Retry")
		{	
			// Retry fades out at once, sets the animation flags that disable the Pause collider,
			// and asks BaseToSound to resume time and restore three lives two seconds later.
			if(!FaderObj.activeSelf)
			{
				FaderObj.SetActive (true);
			}
			FaderObj.SendMessage("FdOut");
			UpperPowerAnimation.MoveDown = true;
			UpperPowerAnimation.MoveRight = true;
			RightPowerAnimation.MovePowerLeft = true;
			this.gameObject.SendMessage("DefaultSetting");
			BaseToSound.SendMessage("PlayPauseSound");
			BaseToSound.SendMessage("RetrySameLevel");
			Invoke("RetryAfterSound",0.2f);
		}
	}
	void NowPauseScreen()
	{
		PauseScreen.SetActive(true);
		ControllerCam.SetActive (false);
	}
	void HomeAfterSound()
	{
		Application.LoadLevel ("#1SplashScreen");
	}
	void MoreAfterSound()
	{
	}
	/// <summary>
	/// LevelFailed handles SameLevelAgain before it is deactivated, as afterwards it could not
	/// receive the message.
	/// </summary>
	void RetryAfterSound()
	{
		LevelFailed.SendMessage("SameLevelAgain");
		LevelFailed.SetActive (false);
	}
	void Update()
	{
		if(this.gameObject.name == "Pause")
		{
			// The collider is written only when it differs from the wanted state.
			if(UpperPowerAnimation.MoveUp || UpperPowerAnimation.MoveDown)
			{
				if(GetComponent<Collider>().enabled)
				{
					GetComponent<Collider>().enabled = false;
				}
			}
			else
			{
				if(!GetComponent<Collider>().enabled)
				{
					GetComponent<Collider>().enabled = true;
				}
			}
		}
	}
}
