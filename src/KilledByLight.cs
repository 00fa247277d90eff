using UnityEngine;

public class KilledByLight : MonoBehaviour {
public GameObject ControllerCam;
public GameObject ZombieCenter;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider Zomby)
	{
		if(Zomby.tag=="ZombiesChar")
		{	
					Zomby.gameObject.SendMessageUpwards("ZombieDied");
					Zomby.gameObject.SendMessageUpwards("IncreaWithPoint");
		}
		
	}
}
