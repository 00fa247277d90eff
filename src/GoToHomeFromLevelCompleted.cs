using UnityEngine;

public class GoToHomeFromLevelCompleted : MonoBehaviour {

	public bool CanGoToHome;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable ()
	{
		// Back leads home only after 2 s have passed since this was enabled.
		CanGoToHome = false;
		Invoke("EnableHomeNavigation", 2f);
	}

	void EnableHomeNavigation ()
	{
		CanGoToHome = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(CanGoToHome)
				Application.LoadLevel(0);
		}
	}
}
