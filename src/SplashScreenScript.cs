/*
 * Starts loading scene 1 asynchronously through LoadNextLevel, called directly or by
 * PlayAfterSound. Each frame it then shows the load progress as a rounded-up percentage in
 * progressText. MoreAfterSound opens an external web page.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {
	
	public bool nextlevel;
	public TextMesh progressText;
	AsyncOperation async;
	public float prog;
	public GameObject MusicBtn;
	public GameObject MainScreen;
	public GameObject ShopScreen;
	public AudioClip PlaySound;
	
	void Start () {
	}
	
	
	void MoreAfterSound() {
		Application.OpenURL("http://www.moregames.example/iphoneapps/apps.html");
	}
	void PlayAfterSound(){
		LoadNextLevel(1);
	}
	void Update () {
		if(nextlevel) {
			progressText.text = "Loading: " + Mathf.Ceil(async.progress*100f) + "%";
		}
	}
	
	
	public void LoadNextLevel(int LevelNo) {
		
		LevelNo = 1;
		
		async  =  Application.LoadLevelAsync(1);
		nextlevel = true;
	}
	
}
