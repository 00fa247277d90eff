/*
 * Level-select button: pressing turns its child text red and slightly larger, releasing restores
 * it, and a full click sends the button's own GameObject name to LevelManager's FromLevelButton.
 * Every mouse handler returns early while InputX.enabled is false.
 */
using UnityEngine;

using PRIDALIN;
	
public class LevelClickAnimation : MonoBehaviour {

	public GameObject LevelManager;

	// Use this for initialization
	void Start () {
		
	}
	
	
	void ChangeColor()
	{
		gameObject.GetComponentInChildren<TextMesh>().color = Color.red;
		gameObject.GetComponentInChildren<TextMesh>().characterSize = 1.1f;
	}
	
	void ResetColor()
	{
		gameObject.GetComponentInChildren<TextMesh>().color = Color.black;
		gameObject.GetComponentInChildren<TextMesh>().characterSize = 1f;
	}
	
	
	void OnMouseUp()
	{
		if(!InputX.enabled)
			{
				return;
			}
		
		ResetColor();
	}
	
	void OnMouseDown()
	{
		if(!InputX.enabled)
			{
				return;
			}
		
		ChangeColor();
	}
	
	void OnMouseUpAsButton()
	{
		if(!InputX.enabled)
			{
				return;
			}
		ResetColor();
		// The object's name is the payload, so renaming the button changes what LevelManager
		// receives.
		LevelManager.SendMessage("FromLevelButton",this.gameObject.name);
		
	}
	
}
