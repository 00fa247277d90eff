/*
 * Handles mouse clicks on the Next, Previous and BackToHome buttons. Press and release send
 * ClickEffect and DefaultSetting to the button itself. A completed click plays the click sound
 * through MethodCaller. After a short delay it then sends MethodCaller NextLevelSet or
 * PreLevelSet, or loads the splash scene.
 */
using UnityEngine;

public class LevelSelectionColliders : MonoBehaviour {
	
	public GameObject MethodCaller;
	
	void Start () {
	}
	
	void OnMouseDown() {
		if(gameObject.name == "Next" || gameObject.name == "Previous" || gameObject.name == "BackToHome"){
			gameObject.SendMessage("ClickEffect");
		}
	}
	void OnMouseUp() {
		if(gameObject.name == "Next" || gameObject.name == "Previous" || gameObject.name == "BackToHome")
			gameObject.SendMessage("DefaultSetting");
	}
	
	void OnMouseUpAsButton() {
		
		if(gameObject.name == "Next") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			// Invoke defers the index change to a later frame, after PlayClickSound has already
			// been sent.
			Invoke("NextAfterSound", 0.01f);
		}
		else if(gameObject.name == "Previous") {
			gameObject.SendMessage("DefaultSetting");
			MethodCaller.SendMessage("PlayClickSound");
			Invoke("PreAfterSound", 0.01f);			
		}
		else if(gameObject.name == "BackToHome") {
			GoToSplashScreen();
		}
	}
	
	public void GoToSplashScreen() {
		gameObject.SendMessage("DefaultSetting");
		MethodCaller.SendMessage("PlayClickSound");
		// Waits 0.2 s before the scene load replaces this scene, so the click sound has started
		// first.
		Invoke("BackToHomeAfterSound", 0.2f);
	}
	
	void NextAfterSound() {
		MethodCaller.SendMessage("NextLevelSet");
	}
	void PreAfterSound() {
		MethodCaller.SendMessage("PreLevelSet");
	}
	void BackToHomeAfterSound() {
		// The exit popup handler is told the home view started before the splash scene loads.
		PRIDALINExitPopupInteraction.HomeViewStarted();
		Application.LoadLevel("#1SplashScreen");
	}
}
