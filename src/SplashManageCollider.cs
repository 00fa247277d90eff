/*
 * Broadcasts DisableCollider to itself and its children at start, then ReEnableCollider 1.41 s
 * later. DeactCollision disables them again.
 */
using UnityEngine;

public class SplashManageCollider : MonoBehaviour {

	void Start () {
		gameObject.BroadcastMessage("DisableCollider");
		Invoke("EnableColl", 1.41f);
	}
	
	void DeactCollision() {
		gameObject.BroadcastMessage("DisableCollider");
	}
	
	void EnableColl() {
		gameObject.BroadcastMessage("ReEnableCollider");	
	}
	

	
}
