using UnityEngine;

/// <summary>
/// Keeps a main camera reference. Its enable, disable and message handlers take no action.
/// </summary>
public class BackGroundCollider : MonoBehaviour {

	public GameObject MainCam;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void EnableShopScript()
	{
		
	}
}
