/*
 * Holds three public level fields; its methods are empty, so nothing here sets them.
 */
using UnityEngine;
public class LevelTrcker : MonoBehaviour
{
	public string CurrentLevelToPlay;
	public int CurrnetLevelNo;
	public string Tempstr;
	void Start () 
	{
	
	}
	
	
	void Update ()
	{

	}

	void SetCurrentLevelScenario()
	{
	}
	
	
}
