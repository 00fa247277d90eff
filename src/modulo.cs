using UnityEngine;

public class modulo : MonoBehaviour 
{
	public int No;
	public int ans;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Gives 0 for even No, 1 for odd positive and -1 for odd negative values.
		ans = No%2;
	}
}
