/*
 * Fades the material's alpha at 0.5 per second: A starts a fade out and S a fade in, each
 * cancelling the other. Update calls both steps every frame, and only the one whose flag is set
 * changes the colour. A full fade takes about two seconds.
 */
using UnityEngine;
using PRIDALIN;

public class f2 : MonoBehaviour 
{
	private Color thisColor;
	private Color col;
	public bool isFadingOut,isFadingIn;
	void Start () 
	{
		// col keeps a working copy of the starting colour, so its alpha can be stepped and written
		// back each frame.
		thisColor = GetComponent<Renderer>().material.GetColor("_Color");
		col.r = thisColor.r;
		col.g = thisColor.g;
		col.b = thisColor.b;
		col.a = thisColor.a;
	}
		
	// Update is called once per frame
	void Update () 
	{
		if(InputX.GetKeyDown(KeyCode.A))
		{
			isFadingOut = true;
			isFadingIn = false;
		}
		if(InputX.GetKeyDown(KeyCode.S))
		{
			isFadingIn = true;
			isFadingOut = false;
		}
		FadeOut();
		FadeIn();
	}
	void FadeOut()
	{
		if(isFadingOut)
		{	
			if(col.a > 0)
			{
				col.a -= 0.5f * Time.deltaTime;
				GetComponent<Renderer>().material.SetColor("_Color",col); 
			}
			else if(col.a < 0)
			{
				isFadingOut = false;
			}
		}
	}
	void FadeIn()
	{
		if(isFadingIn && col.a <= 1)
		{
			col.a +=0.5f * Time.deltaTime;
			GetComponent<Renderer>().material.SetColor("_Color",col); 
			if(col.a >= 1)
			{
				isFadingIn = false;
			}
		}
	}
}
