/*
 * On start, calls SecondClassMethod on SC, which prints Called.
 */
using UnityEngine;

public class TempClass : MonoBehaviour 
{
	public SecondClass SC;
	void Start ()
	{
	    SC.SecondClassMethod();
	}
	void Update ()
	{

	}
}
