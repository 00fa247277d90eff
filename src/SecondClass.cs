/*
 * A TempClass subclass whose method prints Called.
 */
using UnityEngine;

public class SecondClass : TempClass 
{
	public void SecondClassMethod()
	{
		print("Called");
	}
}
