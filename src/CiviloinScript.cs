/*
 * Empty Unity component whose Start and Update hooks do nothing.
 */
using UnityEngine;


public class CiviloinScript : MonoBehaviour {

	
	void Start () {
	
	}
	
	


	void Update () {
	
	}
}
