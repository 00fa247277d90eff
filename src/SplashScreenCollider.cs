/*
 * Makes a splash-screen object act as a button identified by its GameObject name. All mouse events
 * are ignored while InputX is disabled. Press and release send ClickEffect and DefaultSetting to
 * itself. A completed click either sets HelpSwitcher's static flags to slide the help or shop
 * panels, or plays the click sound through MethodCaller and schedules follow-up work. That work
 * includes toggling sound or loading the level-selection scene. Bomb, Lighting, MeatLure,
 * RemoveIAd and RestorePurchase get only the press and release effects.
 */
using UnityEngine;

public class SplashScreenCollider : MonoBehaviour {
	public GameObject MethodCaller;
	public GameObject MusicBtn;
	public bool IsMusicOn;
	public GameObject FaderObj;
	/// <summary>
	/// Separate from NewSplash.IsSoundOn. Nothing in this file reads or writes it.
	/// </summary>
	public static bool IsSoundOn = true;
	public GameObject MainScreen;
	public GameObject HelpScreen;

	void Start () {
		
	}
	
	void OnMouseDown() {
		if(!PRIDALIN.InputX.enabled)
			return;
		
		if(gameObject.name == "OK" || gameObject.name == "HelpS" || gameObject.name == "Shop" || gameObject.name == "More" || gameObject.name == "Play" || gameObject.name == "Sound" || gameObject.name == "BackC" || gameObject.name == "Bomb" || gameObject.name == "Lighting" || gameObject.name == "MeatLure" || gameObject.name == "RemoveIAd" || gameObject.name == "RestorePurchase"){
			gameObject.SendMessage("ClickEffect");
		}
	}
	
	void OnMouseUp() {
		if(!PRIDALIN.InputX.enabled)
			return;
		
		if(gameObject.name == "OK" || gameObject.name == "HelpS" || gameObject.name == "Shop" || gameObject.name == "More" || gameObject.name == "Play" || gameObject.name == "Sound" || gameObject.name == "BackC" || gameObject.name == "Bomb" || gameObject.name == "Lighting" || gameObject.name == "MeatLure" || gameObject.name == "RemoveIAd" || gameObject.name == "RestorePurchase")
			gameObject.SendMessage("DefaultSetting");
	}
	void OnMouseUpAsButton() {
		if(!PRIDALIN.InputX.enabled)
			return;
		
		if(gameObject.name == "OK") {
			// OK slides the main screen down and HelpS slides it up. Neither plays the click
			// sound.
			HelpSwitcher.MoveDown = true;
		}
		else if(gameObject.name == "HelpS") {
			HelpSwitcher.MoveUp = true;
		}
		else if(gameObject.name == "More") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			Invoke("MoreAfterSound", 0.23f);
		}
		else if(gameObject.name == "Play") {
				// The exit popup handler is told the home view ended before the scene change is
				// scheduled.
				PRIDALINExitPopupInteraction.HomeViewEnded();
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			Invoke("GoToLevelSelection", 0.2f);
			// DeactCollision travels up the parent chain. A parent with SplashManageCollider
			// broadcasts DisableCollider, blocking other clicks during the 0.2 s before the load.
			gameObject.SendMessageUpwards("DeactCollision");
		}
		else if(gameObject.name == "Shop") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			// Shop here and BackC below slide the shop panel right and left through HelpSwitcher.
			HelpSwitcher.MoveRight = true;
		}
		else if(gameObject.name == "Sound") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			// After 0.01 s, MethodCaller receives SoundManage, which flips the shared sound state.
			Invoke("SoundAfterSound", 0.01f);
		}
		else if(gameObject.name == "BackC") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			HelpSwitcher.MoveLeft = true;
		}
		else if(gameObject.name == "Bomb") {}
		else if(gameObject.name == "Lighting") {}
		else if(gameObject.name == "MeatLure") {}
		else if(gameObject.name == "RemoveIAd") {}
		else if(gameObject.name == "RestorePurchase") {}
				
	}
	
	/// <summary>
	/// Activates FaderObj if needed and starts its fade-in. One second later it asks MethodCaller
	/// to LoadNextLevel.
	/// </summary>
	void PlayAfterSound(){
		if(!FaderObj.activeSelf) FaderObj.SetActive(true);
		FaderObj.SendMessage("FIn");
		Invoke("NowStart", 1);
	}
	
	void GoToLevelSelection() {
		// Requests an interstitial ad just before the level-selection scene is loaded.
		PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowInterstitial();
		Application.LoadLevel("#2LevelSelection");
	}
	
	void MoreAfterSound() {
	}
	
	void SoundAfterSound() {
		MethodCaller.SendMessage("SoundManage");
	}
	
	void HelpAfterSound() {
		Invoke("SendDisableAfterEffect", 2f);
	}
	void OkAfterSound() {
		Invoke("SendDisableAfterEffect", 2f);
	}
	
	void SendDisableAfterEffect() {
		FaderObj.SendMessage("DisableAfterEffect");
	}
	
	void NowStart() {
		MethodCaller.SendMessage("LoadNextLevel", 0.1f);
	}
	
	/// <summary>
	/// Receivers for SplashManageCollider's broadcasts. Both use the Collider on this object.
	/// </summary>
	void DisableCollider() {
		gameObject.GetComponent<Collider>().enabled = false;
	}
	void ReEnableCollider() {
		gameObject.GetComponent<Collider>().enabled = true;
	}
	
	void OnMainScreen() {
		MainScreen.SetActive(true);
		HelpScreen.SetActive(false);
	}
	void OnHelpScreen() {
		MainScreen.SetActive(false);
		HelpScreen.SetActive(true);
	}
	
}
