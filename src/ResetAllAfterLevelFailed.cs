/*
 * Enabling plays the click effect, resets the power items, hides PowerStation and Controller, and
 * resets the zombies after 0.5 s. SameLevelAgain reverses this and restarts the level, clearing
 * the score, power tiers and player life.
 */
using UnityEngine;

public class ResetAllAfterLevelFailed : MonoBehaviour {

    public GameObject ZombieCenter;
    public GameObject PowerStation;
    public GameObject LifeBar;
    public GameObject Controller;

    void OnEnable()
    {
        gameObject.BroadcastMessage("ClickEffect2");
        Invoke("ResetAllZmby", 0.5f);
        // Broadcast before deactivation, because inactive objects would not receive it.
        PowerStation.BroadcastMessage("Reseting");
        PowerStation.SetActive(false);

        Controller.SetActive(false);
    }

    void ResetAllZmby()
    {
        ZombieCenter.BroadcastMessage("ResetAllAfterLevelFailed");

    }

    void SameLevelAgain()
    {
        ZombieCenter.BroadcastMessage("StartLevelAgain");
        ZombieCenter.SendMessage("ResetKilledCounter");

        if (!Controller.activeSelf)
        {
            // Reactivated before the messages below so that they reach it.
            Controller.SetActive(true);
        }

        Controller.SendMessage("ResetAfterFailedOrCompleted");
        Controller.SendMessage("ResetAllPower");

        PowerStation.SetActive(true);

        LifeBar.SendMessage("ResetPlayerLife");

    }
}
