/*
 * Enabling starts the level-complete effects and clears the field: it plays the click and star
 * effects, disables colliders by broadcast, resets the zombies after 0.1 s and turns off the fire
 * objects. Disabling restores play by resetting the controller's score, ball and kill state,
 * restarting the zombies and restoring the player's life.
 */
using UnityEngine;

public class ResetAfterLevelComplete : MonoBehaviour {

    public GameObject ZombieCenter;
    public GameObject PowerStation;
    public GameObject LifeBar;
    public GameObject Controller;
    public GameObject StarCam;
    public GameObject FireBall;
    public GameObject FireWall;

	void Start () {
	
	}


    void Update()
    {
    }


    void OnEnable()
    {
        gameObject.BroadcastMessage("ClickEffect2");

        StarCam.SendMessage("StarEffectStart");
        gameObject.BroadcastMessage("DisableColliderFor3Sec");

        Invoke("ResetAllZmby", 0.1f);

        if (FireBall.activeSelf)
        {
            FireBall.SetActive(false);
        }
        if (FireWall.activeSelf)
        {
            FireWall.SetActive(false);
        }
    }

    void ResetAllZmby()
    {
        ZombieCenter.BroadcastMessage("ResetAllAfterLevelFailed");

    }

    void OnDisable()
    {
        // The Controller is activated first because SendMessage does not reach inactive objects,
        // and by default a missing receiver is an error.
        if (!Controller.activeSelf)
        {
            Controller.SetActive(true);
        }

        Controller.SendMessage("ResetAfterFailedOrCompleted");
        ZombieCenter.BroadcastMessage("StartLevelAgain");
        ZombieCenter.BroadcastMessage("ResetSpeedAndRotation");

        ZombieCenter.SendMessage("ResetKilledCounter");
        Controller.SendMessage("ResetafterComplete");

        LifeBar.SendMessage("ResetPlayerLife");
        PowerStation.SetActive(true);
    }
}
