/*
 * On ResetMeatIfActive, moves this object to idealPosi's local position.
 */
using UnityEngine;

public class ResetMeatAfterLevelFailed : MonoBehaviour {

    public GameObject idealPosi;

	void Start () {
	
	}

    void ResetMeatIfActive()
    {
        transform.localPosition = idealPosi.transform.localPosition;
    }
}
