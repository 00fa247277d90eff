/*
 * Reads the unlocked-level list from the PlayerPrefs key SavedLevel, a '#'-separated string of
 * level names, and seeds it with Level1 on first run. Start splits the string, hides the renderer
 * of each button in LevelButtonArray whose name matches an unlocked name, and collects those
 * buttons. Colliders are switched off after 0.1 s and back on after 1.5 s. The re-enable covers
 * the clickable items and only the matching level buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	public string LevelString;
	public string LevelStringHighScore;
	
	public string[] LevelStringArray;
	
	public List<string> LevelsNameList = new List<string>();
	
	public List<GameObject> LevelButtonList = new List<GameObject>();
	
	
	public GameObject[] LevelButtonArray;
	
	public GameObject[] ClickableItem;
	
	void Awake() {
		// GetString returns an empty string when the key is absent, so this branch runs on first
		// launch. It also runs after DefaultLevelSave stores an empty value.
		if(PlayerPrefs.GetString("SavedLevel")==string.Empty) {
			
			// The trailing '#' makes Split yield a final empty entry: "Level1#" gives ["Level1",
			// ""]. The empty entry matches only a button whose name is empty.
			LevelString = "Level1#";
			
			PlayerPrefs.SetString("SavedLevel",LevelString);
			PlayerPrefs.Save();
			
			LevelStringHighScore = "Level1HighScore";
			
			PlayerPrefs.SetInt(LevelStringHighScore, 0);
			PlayerPrefs.Save();
			
			print(PlayerPrefs.GetInt(LevelStringHighScore));
		}
		else {
			LevelString = PlayerPrefs.GetString("SavedLevel");// Update player level from saved
		}
	}
	
	void Start () {
		FindLevelNamesFromArray();
		
		Invoke("DisableCollider",0.1f);
		Invoke("EnableCollider2", 1.5f);
	}
	void EnableCollider2() {
		for(int a = 0; a < ClickableItem.Length; a++)
			ClickableItem[a].GetComponent<Collider>().enabled = true;
		
		// Compares every unlocked name with every button, so the cost is names × buttons. A
		// duplicated name just re-enables the same collider.
		for(int i = 0; i < LevelStringArray.Length; i++) {
			for(int a = 0; a < LevelButtonArray.Length; a++) {
				if(LevelStringArray[i] == LevelButtonArray[a].name) {
					if(!LevelButtonArray[a].GetComponent<Collider>().enabled) LevelButtonArray[a].GetComponent<Collider>().enabled = true;
				}
			}
		}
	}
	
	void DefaultLevelSave() {
		string BlankLevelName = string.Empty;
		
		PlayerPrefs.SetString("SavedLevel",BlankLevelName);
		PlayerPrefs.Save();
	}
	
	void SplitLevelStringToArray () {
		LevelStringArray = LevelString.Split('#');
	}
	
	void DisableCollider() {
		for(int i = 0; i < ClickableItem.Length; i++) {
			ClickableItem[i].GetComponent<Collider>().enabled = false;
		}
		for(int i = 0; i < LevelButtonList.Count; i++) {
			if(LevelButtonList[i].GetComponent<Collider>().enabled)
				LevelButtonList[i].GetComponent<Collider>().enabled = false;
		}
	}
	
	void FindLevelNamesFromArray() {
		LevelStringArray = LevelString.Split('#');
		
		for(int i = 0; i < LevelStringArray.Length; i++) {
			for(int j = 0; j < LevelButtonArray.Length; j++) {
				if(LevelStringArray[i] == LevelButtonArray[j].name) {
					if(LevelButtonArray[j].GetComponent<Renderer>().enabled)
						LevelButtonArray[j].GetComponent<Renderer>().enabled = false;
					
					// A name repeated in the saved string adds the same button to the list twice.
					LevelButtonList.Add(LevelButtonArray[j]);
				}
			}
		}
	}
	
	void UnLoackAllLevelForTest() {
		// Unlocks Level1 through Level48 by overwriting the saved string, which the next Awake
		// loads.
		string AllLevel = "Level1#Level2#Level3#Level4#Level5#Level6#Level7#Level8#Level9#" +
							"Level10#Level11#Level12#Level13#Level14#Level15#Level16#Level17#Level18#Level19#" +
							"Level20#Level21#Level22#Level23#Level24#Level25#Level26#Level27#Level28#Level29#" +
							"Level30#Level31#Level32#Level33#Level34#Level35#Level36#Level37#Level38#Level39#" +
							"Level40#Level41#Level42#Level43#Level44#Level45#Level46#Level47#Level48#";
		
		PlayerPrefs.SetString("SavedLevel",AllLevel);
		PlayerPrefs.Save();
	}
}
