/*
 * Each frame, deactivates its own GameObject when TouchToKill.currentLevelNo2 is 60 and activates
 * it for any other level, checking activeSelf first.
 */
using UnityEngine;

public class NextDisableOnLastLevel : MonoBehaviour {

    public int CurrnetLevelNo;

	void Start () {
	
	}

    void Update()
    {
        CurrnetLevelNo = TouchToKill.currentLevelNo2;

        if (CurrnetLevelNo == 60)
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(true);
            }
        }
    }
}
