/*
 * On ResetLightIfActive, moves this object to idealPosi's local position.
 */
using UnityEngine;

public class ResetLightAfterLevelFailed : MonoBehaviour {

    public GameObject idealPosi;

	void Start () {
	
	}

    void ResetLightIfActive()
    {
        transform.localPosition = idealPosi.transform.localPosition;
    }
}
