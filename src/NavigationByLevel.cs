/*
 * Each frame, reads the current level, hides the previous-level button on level 1 and the
 * next-level button on level 60, and shows each button otherwise.
 */
using UnityEngine;

public class NavigationByLevel : MonoBehaviour {

    public int CurrnetLevelNo;
    public GameObject NextLevelBtn;
    public GameObject PreLevelBtn;

	void Start () {
	
	}

    void Update()
    {
        CurrnetLevelNo = TouchToKill.currentLevelNo2;
        DisablePreBtn();
        DisableNextBtn();
    }

    void DisablePreBtn()
    {
        if (CurrnetLevelNo == 1)
        {
            // SetActive is called only when the state has to change.
            if (PreLevelBtn.activeSelf)
            {
                PreLevelBtn.SetActive(false);
            }
        }

        else
        {
            if (!PreLevelBtn.activeSelf)
            {
                PreLevelBtn.SetActive(true);
            }
        }

    }

    void DisableNextBtn ()
    {
        // Level 60 is treated as the last level.
        if (CurrnetLevelNo == 60)
        {
            if (NextLevelBtn.activeSelf)
            {
                NextLevelBtn.SetActive(false);
            }
        }
        else
        {
            if (!NextLevelBtn.activeSelf)
            {
                NextLevelBtn.SetActive(true);
            }
        }
        
    }
}
