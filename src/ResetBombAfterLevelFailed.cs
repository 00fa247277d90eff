/*
 * On ResetFireIfActive, moves this object to idealPosi's local position.
 */
using UnityEngine;

public class ResetBombAfterLevelFailed : MonoBehaviour {

    public GameObject idealPosi;

	void Start () {
	
	}

    void ResetFireIfActive()
    {
        transform.localPosition = idealPosi.transform.localPosition;
    }
}
