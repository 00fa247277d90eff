/*
 * Moves up to three star objects along their local down axis for about 0.98 s each, starting at
 * about 0, 1 and 2 seconds. Each StarNStart sets its flag and schedules the matching Stop. Update
 * moves only the star whose name matches this object's own name.
 */
using UnityEngine;

public class Follo : MonoBehaviour 
{
	public GameObject Star1,Star2,Star3;
	public bool  Start1,Start2,Start3;
	public float Speed = 10f;
	
	void Start () 
	{	
		Invoke("Star1Start",0.01f);
		Invoke("Star2Start",1f);
		Invoke("Star3Start",2f);
	}	
	void Update () 
	{
		if(this.gameObject.name == "Star1" && Start1)
		{
			// Scaled by frame time, so in the 0.98 s window the star travels Speed × 0.98, which
			// is 9.8 units at the default of 10.
			Star1.transform.position -= Star1.transform.up * Speed * Time.deltaTime;	
		}
		else if(this.gameObject.name == "Star2" && Start2)
		{
			Star2.transform.position -= Star2.transform.up * Speed * Time.deltaTime;	
		}
		else if(this.gameObject.name == "Star3" && Start3)
		{
			Star3.transform.position -= Star3.transform.up * Speed * Time.deltaTime;	
		}
	}
	void Star1Start()
	{
		Start1 = true;
		Invoke("StopStar1",0.98f);
	}
	void Star2Start()
	{
		Start2 = true;
		Invoke("StopStar2",0.98f);
	}
	void Star3Start()
	{
		Start3 = true;
		Invoke("StopStar3",0.98f);
	}
	void StopStar1()
	{
		Start1 = false;
	}
	void StopStar2()
	{
		Start2 = false;
	}
	void StopStar3()
	{
		Start3 = false;
	}
}
