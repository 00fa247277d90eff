using UnityEngine;

public class PlayAreaStarter : MonoBehaviour {

public GameObject ZombieCenter;

	// Use this for initialization
	void Start ()
	{
	    
		Invoke("StartToPlay",1.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
void StartToPlay()
{
	ZombieCenter.SetActive(true);
}
}
