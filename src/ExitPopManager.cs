/*
 * Shows and hides the exit confirmation popup over a transparent background, disabling the start,
 * help and sound button colliders while it is open so they cannot be clicked through it. PopUpExit
 * and PopDownExit undo each other's steps. BackToGame hides only the background, 0.3 seconds
 * later, and sets the shared status to "SplashScreen", while ExitTheGame quits the application.
 */
using UnityEngine;

public class ExitPopManager : MonoBehaviour {
	public static bool shown = false;
	public Transform MainPopUp;
	public GameObject TranspernetBG;
	public Transform TargetScale;
	private Vector3 StartPos;
	public GameObject StartButton;
	public GameObject HelpButton;
	public GameObject SoundButton;
	
	// Use this for initialization
	void Start ()
	{
	}

	void EnableInput ()
	{
	}

	private void OffTheCollider()
	{
		StartButton.GetComponent<Collider>().enabled = false;
		SoundButton.GetComponent<Collider>().enabled = false;
		HelpButton.GetComponent<Collider>().enabled = false;
	}

	private void OnTheCollider()
	{
		StartButton.GetComponent<Collider>().enabled = true;
		SoundButton.GetComponent<Collider>().enabled = true;
		HelpButton.GetComponent<Collider>().enabled = true;
	}

	public void PopUpExit()
	{
		OffTheCollider();
		TranspernetBG.SetActive(true);
		MainPopUp.gameObject.SetActive(true);
	}

	void SetYesNo ()
	{
	}
	public void PopDownExit()
	{
		MainPopUp.gameObject.SetActive(false);
		TranspernetBG.SetActive(false);
		OnTheCollider();
	}

	void DisableTransBG ()
	{
		AndroidHardwareBack.CurrentGameStatus = "SplashScreen";
		TranspernetBG.SetActive(false);
		OnTheCollider();
	}
	public void ExitTheGame ()
	{
		Application.Quit();
		print ("Quit");
	}

	public void BackToGame ()
	{
		// Invoke finds DisableTransBG by name, so renaming that method stops the delayed call from
		// running.
		Invoke("DisableTransBG", 0.3f);
	}
}
