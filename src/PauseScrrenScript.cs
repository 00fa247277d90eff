/*
 * Drives the pause panel. On OnEnableByPause it shows level and score, disables zombie colliders
 * and sets the sound button's look from NewSplash.IsSoundOn. Its buttons' colliders turn on when
 * the panel is enabled and off when a button sends PauseDisable.
 */
using UnityEngine;

public class PauseScrrenScript : MonoBehaviour {
	public GameObject ControllerCam,PauseScreen,ZombieCenter;
	public GameObject PowerCam;
	
	public TextMesh LevelText,ScoreText;
	
	public Camera PauseScreenCam;
	
	public GameObject Soundbtn,MainCam;
	public GameObject BaseToSound;
	// Use this for initialization
	void Start () 
	{
	}
	void OnEnable()
	{
		// BroadcastMessage reaches this object and its children, so every child button with
		// ActivateColls gets its collider back.
		this.gameObject.BroadcastMessage("ActivateColls");
	}
	void OnEnableByPause()
	{
		LevelText.text = "Level :" + TouchToKill.currentLevelNo2.ToString();
		ScoreText.text = "Score :" + LevelFinishTracking.score2.ToString();
		
		ZombieCenter.BroadcastMessage("DisableColliderOnPause");
		
		if(NewSplash.IsSoundOn)
		{
			Soundbtn.SendMessage("EnableSoundMat");
		}
		else if(!NewSplash.IsSoundOn)
		{
			Soundbtn.SendMessage("DisableSoundMat");
		}
		
	}
	void PauseDisable()
	{
		
		this.gameObject.BroadcastMessage("DeactivateColls");
	}
	
	
}
