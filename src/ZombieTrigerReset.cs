/*
 * Sets local rotation to Y 165 or Y 195, with X and Z zeroed. On CurrentAngle, sent by
 * ZombieCharControl, it stores its Y angle and sends MTriger the object's name, then that angle.
 */
using UnityEngine;

public class ZombieTrigerReset : MonoBehaviour {
	public GameObject MTriger;
	public float	currentYAngle;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	void ChangeRoationToRight ()
	{
		Vector3 angles =Vector3.zero;
		angles.y=165;
		    transform.localEulerAngles=angles;
	}

	void ChangeLRoationToLeft ()
	{
		Vector3 angles = Vector3.zero;
		angles.y = 195;
	    transform.localEulerAngles=angles;
	}

	void CurrentAngle ()
	{
		currentYAngle = transform.localEulerAngles.y;
		MTriger.SendMessage ("ZombieName", transform.gameObject.name);
		MTriger.SendMessage ("AngleToRotate", currentYAngle);
	}
}
