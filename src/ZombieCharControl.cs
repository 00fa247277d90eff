/*
 * Forwards two parameterless messages upward: ZombieResetAfterTrigger to ZombieDeathMSG and
 * CurrentAngle to ZombieTrigerReset.
 */
using UnityEngine;

public class ZombieCharControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void ResetMyParents ()
	{
		this.gameObject.SendMessageUpwards("ZombieResetAfterTrigger");
	}
	void GetCurrentAngle()
	{
		this.gameObject.SendMessageUpwards("CurrentAngle");
	}
}
