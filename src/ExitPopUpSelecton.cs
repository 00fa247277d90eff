/*
 * Handles the exit popup's buttons: a button grows while pressed, any button not named
 * "NoToExitPopUp" quits the game, and every click closes the popup and clears the shared status;
 * Escape also closes it when the status is "YesNoConfirm".
 */
using UnityEngine;

public class ExitPopUpSelecton : MonoBehaviour {

	public Vector3 TouchedScale;
	public Vector3 DefaultScale;
	string ObjectName = string.Empty;
	public float ScaleFactor = 1.25f;
	public ExitPopManager EPM;

	// Use this for initialization
	void Start () {
		ObjectName = gameObject.name;
		DefaultScale = transform.localScale;
		// With the default factor 1.25, a scale of (1,1,1) becomes (1.25,1.25,1.25) while pressed.
		TouchedScale = DefaultScale * ScaleFactor;
	}

	void Update ()
	{
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(AndroidHardwareBack.CurrentGameStatus == "YesNoConfirm")
			{
				EPM.PopDownExit();
				AndroidHardwareBack.CurrentGameStatus = string.Empty;
			}
		}
	}
	
	void OnMouseDown ()
	{
		transform.localScale = TouchedScale;
	}

	void OnMouseUp ()
	{
		transform.localScale = DefaultScale;
	}

	void OnMouseUpAsButton ()
	{
		if(ObjectName == "NoToExitPopUp")
		{
		}
		else
		{
			EPM.ExitTheGame();
		}
		AndroidHardwareBack.CurrentGameStatus = string.Empty;
		EPM.PopDownExit();
	}
}
