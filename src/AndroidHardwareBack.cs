/*
 * Routes the Escape key by loaded scene index: scene 1 calls the promotion's AtGameExit, scene 2
 * goes to the splash screen once, and scene 3 toggles pause while PowerStation is active or loads
 * scene 0 when it is not.
 */
using UnityEngine;

public class AndroidHardwareBack : MonoBehaviour {
	public static string CurrentGameStatus;
	public bool IsHomeClicked;
	public ExitPopManager EPM;
	public LevelSelectionColliders LSC;
	public PauseScreenCollider PauseSC;
	public PlayAreaColliders PlayACollider;
	public GameObject PauseScreenGO;
	public GameObject PowerStation;
	public GameObject LevelCompletedGO;
	public GameObject LevelFailedGO;

	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Application.loadedLevel == 1)
			{
				PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameExit();
			}
			
			else if(Application.loadedLevel == 2)
			{
				// IsHomeClicked is never reset here, so after the first press further Escape
				// presses in scene 2 do nothing.
				if(!IsHomeClicked)
				{
					LSC.GoToSplashScreen();
					IsHomeClicked = true;
				}
			}
			else if(Application.loadedLevel ==3)
			{
				if(PowerStation.activeSelf)
				{
					// Pause toggling is skipped while the level-completed or level-failed screen
					// is showing.
					if(!LevelCompletedGO.activeSelf && !LevelFailedGO.activeSelf)
					{
						if(PlayAreaColliders.IsPaused)
						{
							PauseSC.ResumeTheGame();
						}
						else
						{
							PlayACollider.PauseTheGame();
						}
					}
				}
				else
					Application.LoadLevel(0);
			}
		}
	}
}
