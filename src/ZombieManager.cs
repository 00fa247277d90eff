using UnityEngine;

public class ZombieManager : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector; nothing in this class reads it.
	/// </summary>
	public GameObject[] Zombies;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
