using UnityEngine;

public class temp : MonoBehaviour 
{
	
	// Use this for initialization
	void  Awake ()
	{
	}
	// Use this for initialization
	void  Start ()
	{
	}

	// Update is called once per frame
	void  Update ()
	{
		// Debug shortcut: the A key reloads the scene at build index 0.
		if (PRIDALIN.InputX.GetKeyDown (KeyCode.A)) {
			Application.LoadLevel(0);
		}	
	}

	void OnEnable ()
	{


	}

	void OnDisable ()
	{
		print ("hm");
	}
	void OnLoadedTheCurrentScene()
	{


	}

}
