using System.Collections;
using UnityEngine;
using PRIDALIN;

public class fader : MonoBehaviour 
{
	public float TimeToFade;
	public Color SolidColor;
	public Color FadedColor;
	
	public bool Fading;
	public bool Faded;
	
	/// <summary>
	/// FadedColor is the material's starting colour with alpha 0. Both fades lerp between these
	/// two.
	/// </summary>
	void Start () 
	{
		SolidColor = GetComponent<Renderer>().material.color;
		FadedColor = new Color(SolidColor.r,SolidColor.g,SolidColor.b,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(InputX.GetKeyDown(KeyCode.A))
		{
			StartCoroutine(FadeIn());
		}
		if(InputX.GetKeyDown(KeyCode.S))
		{
			StartCoroutine(FadeOut());
		}
	}
	void temp()
	{
		for(float t = 0.0f; t < TimeToFade; t += Time.deltaTime)
		{
			print("t: " + t/TimeToFade);
		}
	}
	/// <summary>
	/// Lerps from transparent to the starting colour by t/TimeToFade. A new colour is applied each
	/// frame.
	/// </summary>
	IEnumerator FadeIn()
	{
		for(float t = 0.0f; t < TimeToFade; t += Time.deltaTime)
		{
			GetComponent<Renderer>().material.color = Color.Lerp(FadedColor,SolidColor,(t/TimeToFade));
			yield return null;
		}
	}
	IEnumerator FadeOut()
	{
		for(float t = 0.0f; t < TimeToFade; t += Time.deltaTime)
		{
			GetComponent<Renderer>().material.color = Color.Lerp(SolidColor,FadedColor,t/TimeToFade);
			yield return null;
		}
	}
	

}
