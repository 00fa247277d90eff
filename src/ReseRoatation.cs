using UnityEngine;

public class ReseRoatation : MonoBehaviour {

    public GameObject ZombieCenter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDisable()
    {
        ZombieCenter.BroadcastMessage("SetDefaultRotation");
        
    }


}
