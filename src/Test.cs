using UnityEngine;
using Prefs = PRIDALIN.PlayerPrefsX;

public class Test : MonoBehaviour
{	
	/// <summary>
	/// Off writes three sample values and saves them; on reads them back and prints each.
	/// </summary>
	public bool Fetch = false;
	
	string outData = null;
	
	void Start ()
	{
		//We initialize our prefs...
		Prefs.Init();

		//Just to ensure...
		Prefs.Init();

		//Save...
		if (!Fetch)
		{			
			Prefs.SetString("StringKey", "In the end");
			Prefs.SetInt("IntKey", 534);
			Prefs.SetFloat("FloatKey", 14.678f);

			//We Save...
			Prefs.Save();
		}

		//Retrieve data...
		else
		{
			//First a string...
			string tStr = null;
			// A false return is printed as tampered, and the value is not shown.
			if (Prefs.GetString("StringKey", out tStr)) print("String : " + tStr);
			else print("String Tampered");

			//Now an integer...
			int tInt = 0;
			if(Prefs.GetInt("IntKey", out tInt)) print("Int : " + tInt);
			else print("Int Tampered");

			//Finally our float...
			float tFloat = 0;
			if (Prefs.GetFloat("FloatKey", out tFloat)) print("Float : " + tFloat);
			else print ("Float Tampered");
		}
	}
	
	void Update ()
	{
	}

	void OnGUI ()
	{
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), outData);
	}
}
