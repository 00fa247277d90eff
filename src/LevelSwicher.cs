/*
 * Tracks which of three level sets, index 0 to 2, is current, and publishes it through the static
 * index2 each frame. Update hides Next at index 2 and Previous at index 0. The index changes
 * through the NextLevelSet and PreLevelSet messages or the raycast handlers TouchInput and
 * MouseInput. Those handlers also schedule showing the new set and hiding its neighbour.
 */
using UnityEngine;

public class LevelSwicher : MonoBehaviour {

	public GameObject[] LevelSet;
	public Camera MainCam;	
	public GameObject NextButton;
	public GameObject PreButton;
	public int index;
	public AudioClip PlaySound;
	public static int index2;

	void Start () {
	
	}
	
	void TouchInput() {
		
		// The touch count comes from the InputX wrapper, while each touch is read from Unity's
		// Input.
		int touchCount = PRIDALIN.InputX.touchCount;
	
		for (int i= 0; i < touchCount; i++) {   
			Touch touch = Input.GetTouch(i);
			
			if(touch.phase == TouchPhase.Began) {
				Ray ray = MainCam.ScreenPointToRay(touch.position);
				
				RaycastHit hit;
  				if (Physics.Raycast(ray, out hit, 1000))
  				{
					switch(hit.collider.name) {
					case "Next":
						// Next is capped at 2. Previous decrements without a check and is limited
						// only by ButtonActivation hiding that button at index 0.
						if(index < 2) {
							index++;
							// The 0.001 s and 0.002 s delays order the calls so the old set is
							// hidden before the new one is shown.
							Invoke("DeactivatePreviousLevelSet", 0.001f);
							Invoke("ActivateCurrentLevelSet", 0.002f);
						}
						break;
					case "Previous":
						index--;
						Invoke("DeactivateNextLevel", 0.0015f);			
						Invoke("ActivateCurrentLevelSet", 0.002f);
						break;
					case "BackToHome":
						Application.LoadLevel(0);
						break;

					default:
						break;
					}				
				}
			}
		}
	}
	
	void MouseInput() {
		
		if(PRIDALIN.InputX.GetMouseButtonDown(0)) {
			
			Ray ray = MainCam.ScreenPointToRay(PRIDALIN.InputX.mousePosition);
			RaycastHit hit;
			hit = new RaycastHit();
			
			if (Physics.Raycast (ray, out hit)) { 
			    Debug.DrawLine (transform.position, ray.direction * 1000, Color.yellow);
				switch(hit.collider.name) {
				case "Next":
					// In the mouse path, Next only plays the sound. Its index change arrives
					// through the NextLevelSet message.
					GetComponent<AudioSource>().PlayOneShot(PlaySound);
					break;
				case "Previous":
					GetComponent<AudioSource>().PlayOneShot(PlaySound);
					index--;
					Invoke("DeactivateNextLevel", 0.0015f);			
					Invoke("ActivateCurrentLevelSet", 0.002f);
					break;
				case "BackToHome":
					GetComponent<AudioSource>().PlayOneShot(PlaySound);
					Invoke("BackToHomeAfterSound", 0.2f);
					break;
					
					
				default:
					break;
				}
			}
		}
	}
	void BackToHomeAfterSound() {
		Application.LoadLevel(0);
	}
	
	void ButtonActivation() {
		
		if(index == 2) {
			if(NextButton.activeSelf) NextButton.SetActive(false);
		}
		else {
			if(!NextButton.activeSelf) NextButton.SetActive(true);
		}
		if(index == 0) {
			if(PreButton.activeSelf) PreButton.SetActive(false);
		}
		else {
			if(!PreButton.activeSelf) PreButton.SetActive(true);
		}
		
	}
	
	
	void Update () {
		// Copied every frame, so readers such as LevelSelectionAnimation see a change on the next
		// Update.
		index2 = index;
		ButtonActivation();
	}
	void ActivateCurrentLevelSet() {
		LevelSet[index].SetActive(true);
	}
	void DeactivatePreviousLevelSet() {
		// After index++ the set to hide is index - 1. At index 0 this hides set 0 itself.
		int LevelIndex = 0;
		if(index > 0)
			LevelIndex = index - 1;
		LevelSet[LevelIndex].SetActive(false);
	}
	void DeactivateNextLevel() {
		int LevelIndex = 0;
		// After index-- the set to hide is index + 1. At index 2 nothing is hidden.
		if(index < 2){
			LevelIndex = index + 1;
			LevelSet[LevelIndex].SetActive(false);
		}
	}
	void NextLevelSet() {
		if(index < 2) index++;
	}
	void PreLevelSet() {
		index--;
	}
	void PlayClickSound() {
		GetComponent<AudioSource>().PlayOneShot(PlaySound);
	}
}
