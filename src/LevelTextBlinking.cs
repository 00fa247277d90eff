/*
 * Blinks the material between grey and full white every half second, with DefaultSetting2 and
 * ClickEffect2 scheduling each other through Invoke without end.
 */
using UnityEngine;

public class LevelTextBlinking : MonoBehaviour {
	Material material;
	// Use this for initialization
	void Start ()
	{
		material = GetComponent<Renderer>().material;
		DefaultSetting2();
	}
	
	void Update ()
	{
	}

	void DefaultSetting2() 
	{
		material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		Invoke("ClickEffect2", 0.5f);
	}
	void ClickEffect2() 
	{
		try
		{
			material.color = new Color(1f, 1f, 1f, 1f);
		}
		catch
		{}
		Invoke("DefaultSetting2", 0.5f);
	}
}
