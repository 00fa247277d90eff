/*
 * Gives three PlayerPrefs counters a starting value of 15 once: each setter writes the value only
 * if the counter reads 0 and its flag string is still empty, then sets the flag so later runs skip
 * it. Awake staggers the three setters a few milliseconds apart with Invoke.
 */
using UnityEngine;

public class DefaultSave : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
		Invoke("SetOneTimeMeat",0.01f);
		Invoke("SetOneTimeLight",0.015f);
		Invoke("SetOneTimeBomb",0.02f);


	}

	void SetOneTimeMeat()
	{
		// Both conditions matter: once the flag is set, a counter the player has spent down to 0
		// stays at 0 instead of refilling.
		if(PlayerPrefs.GetInt("CurrentMeat")==0 && PlayerPrefs.GetString("OnlyOneTimeMeat")==string.Empty)
		{
			PlayerPrefs.SetInt("CurrentMeat",15);
			PlayerPrefs.Save();
			PlayerPrefs.SetString("OnlyOneTimeMeat","Expired");
			PlayerPrefs.Save();
			print("Saved Meat with "+PlayerPrefs.GetInt("CurrentMeat"));
		}
	}
	void SetOneTimeLight()
	{
		if(PlayerPrefs.GetInt("CurrentLight")==0 && PlayerPrefs.GetString("OnlyOneTimeLight")==string.Empty)
		{
			PlayerPrefs.SetInt("CurrentLight",15);
			PlayerPrefs.Save();
			PlayerPrefs.SetString("OnlyOneTimeLight","Expired");
			PlayerPrefs.Save();
			print("Saved Light with "+PlayerPrefs.GetInt("CurrentLight"));
		}
	}

	void SetOneTimeBomb()
	{
		if(PlayerPrefs.GetInt("CurrentBomb")==0 && PlayerPrefs.GetString("OnlyOneTimeBomb")==string.Empty)
		{
			PlayerPrefs.SetInt("CurrentBomb",15);
			PlayerPrefs.Save();
			PlayerPrefs.SetString("OnlyOneTimeBomb","Expired");
			PlayerPrefs.Save();
			print("Saved Bomb with "+PlayerPrefs.GetInt("CurrentBomb"));
		}
	}

	void Start () {
		
	}
}
