/*
 * Each frame, while the bomb object is active, stores the straight-line distance between this
 * object and the bomb in local coordinates. CalculateDistance instead measures across X and Z
 * only, overwrites the same Distance field, and sends ZombieDied to this object when the bomb is
 * close enough.
 */
using UnityEngine;

public class BombByDistance : MonoBehaviour {

public GameObject  Bomb ;
public float MinimunDistance;


public float Xdiff;
public float ZDiff;
public float Distance;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Bomb.activeSelf)
		{
			Distance = Vector3.Distance(transform.localPosition, Bomb.transform.localPosition);
		}
		
	}
void CalculateDistance()
{

	Xdiff=transform.localPosition.x-Bomb.transform.localPosition.x;
	Xdiff=Mathf.Abs(Xdiff);

	ZDiff=transform.localPosition.z-Bomb.transform.localPosition.z;
	ZDiff=Mathf.Abs(ZDiff);

	// This is the squared distance, with no square root: Xdiff 3 and ZDiff 4 give 25, so
	// MinimunDistance has to be given as a squared value.
	Distance=Xdiff*Xdiff+ZDiff*ZDiff;
	print("Distance"+Distance);
	if(Distance<MinimunDistance)
	{
			gameObject.SendMessage("ZombieDied");
	}

}

}
