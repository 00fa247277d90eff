/*
 * Fades its material's _Color alpha out at 0.5 per second, starting one second after Start, and
 * deactivates the object at 3.4 s. FIn switches to fading in at the same rate until alpha reaches
 * 1.
 */
using UnityEngine;

public class LevelSelectionFader : MonoBehaviour {
	private Color thisColor;
	public bool isFadingOut;
	public bool isFadingIn;
	private Color col = new Color();
	
	void Start () {
		thisColor = GetComponent<Renderer>().material.GetColor("_Color");
		
		// A working copy of the colour. Only its alpha changes before it is written back to the
		// material.
		col.r = thisColor.r;
		col.g = thisColor.g;
		col.b = thisColor.b;
		col.a = thisColor.a;
		
		Invoke("FdOut", 1f);
		Invoke("DisableAfterEffect", 3.4f);
	}
	
	void FdOut(){
		isFadingOut = true;
	}
	void FIn() {
		isFadingIn = true;
		isFadingOut = false;
	}
	
	void Update () {
		if(isFadingOut) {
			FadeOut();
		}
		if(isFadingIn) FadeIn();
		
	}
	void FadeOut() {
		if(isFadingOut) {
			// From alpha 1 the fade takes about two seconds, ending near 3 s, which is before the
			// 3.4 s deactivation.
			if(col.a > 0) {
				col.a -= (0.5f*Time.deltaTime);
				GetComponent<Renderer>().material.SetColor("_Color", col);
			}
			else if(col.a < 0) {
				isFadingOut = false;
			}
		}
	}
	void FadeIn() {
		if(isFadingIn) {
			if(col.a <= 1) {
				col.a += (0.5f*Time.deltaTime);
				GetComponent<Renderer>().material.SetColor("_Color", col);
				
				if(col.a >= 1) isFadingIn = false;
			}
		}
	}
	
	void DisableAfterEffect() {
		gameObject.SetActive(false);
	}
}
