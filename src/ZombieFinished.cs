/*
 * A completed click sends ZombieKilled with the tag and CivilianKilled with the name upward, then
 * sends ZombieDied.
 */
using UnityEngine;

public class ZombieFinished : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	void  OnMouseUpAsButton (){
		gameObject.SendMessageUpwards("ZombieKilled",this.gameObject.tag);
		gameObject.SendMessageUpwards("CivilianKilled",this.gameObject.name);
		gameObject.SendMessage("ZombieDied");

	}
}
