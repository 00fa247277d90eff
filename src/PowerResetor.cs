/*
 * On the Reseting message, which ResetAllAfterLevelFailed broadcasts to PowerStation, moves this
 * object to IdealP's local position if it is named Bomb, Light or Meat; other names stay where
 * they are.
 */
using UnityEngine;

public class PowerResetor : MonoBehaviour {

    public GameObject IdealP;

	void Start () {
	
	}

    void Update()
    {
    }

    void Reseting()
    {
        if (gameObject.name == "Bomb")
        {
            transform.localPosition = IdealP.transform.localPosition;
        }
        else if (gameObject.name == "Light")
        {
            transform.localPosition = IdealP.transform.localPosition;
        }
        else if (gameObject.name == "Meat")
        {
            transform.localPosition = IdealP.transform.localPosition;
        }
    }
}
