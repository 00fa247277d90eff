/*
 * Each frame copies the level number from TouchToKill.currentLevelNo2. It shows Level1 for levels
 * up to 30 and Level2 above 30, toggling only an object whose state differs.
 */
using UnityEngine;

public class LevelChange : MonoBehaviour {

	public int CurrentLevelNo;
	public GameObject Level1;
	public GameObject Level2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		CurrentLevelNo = TouchToKill.currentLevelNo2;
	
		if(CurrentLevelNo > 30) {
			
			if(Level1.activeSelf) Level1.SetActive(false);
			if(!Level2.activeSelf) Level2.SetActive(true);
			
		}
		else {
			if(!Level1.activeSelf) Level1.SetActive(true);
			if(Level2.activeSelf) Level2.SetActive(false);
		}
	}
}
