/*
 * At scene start, sets the global audio volume to 1 or 0 from NewSplash.IsSoundOn.
 */
using UnityEngine;

public class PlayAreaSound : MonoBehaviour
{
	// Use this for initialization
		void Start ()
		{


		if(NewSplash.IsSoundOn)
		{
		AudioListener.volume=1;
		}
		else if (!NewSplash.IsSoundOn)
		{
			  AudioListener.volume=0;
		}
		}
}
