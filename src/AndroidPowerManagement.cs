/*
 * MonoBehaviour whose Start and Update callbacks contain no statements.
 */
using UnityEngine;

public class AndroidPowerManagement : MonoBehaviour {

	void Start () 
	{
	}
	
	void Update ()
	{
	
	}
}
