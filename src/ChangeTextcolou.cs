/*
 * Holds a TextMesh reference, and its only action prints a debug message.
 */
using UnityEngine;

public class ChangeTextcolou : MonoBehaviour {

	public TextMesh LevelText;	
	
	void Start () {
	}
	
	void Update () {
	}
	
	void ChangeTextColor() {
		print("hm");
	}
}
