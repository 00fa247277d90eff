/*
 * Each frame, deactivates its own GameObject while LevelCompleted is active and activates it while
 * LevelCompleted is inactive, checking activeSelf first so SetActive runs only on a change.
 */
using UnityEngine;

public class PowerStationManager : MonoBehaviour {

    public GameObject LevelCompleted;
    public GameObject PauseScreen;

	void Start () {
	
	}

    void Update()
    {
        if (!LevelCompleted.activeSelf)
        {
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
        }
        else
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
