/*
 * Gives this renderer the on or off sound material once at Start, according to
 * NewSplash.IsSoundOn. EnableSoundMat and DisableSoundMat assign the same two materials directly,
 * and OnEnable has no statements.
 */
using UnityEngine;

public class PlayAreaSoundMatChange : MonoBehaviour
{

public Material MusicOnMat;
public Material MusicOffMat;


	// Use this for initialization
	void Start ()
	{
		if(NewSplash.IsSoundOn)
		{
		GetComponent<Renderer>().sharedMaterial=MusicOnMat;
		}
		else if (!NewSplash.IsSoundOn)
		{
				GetComponent<Renderer>().sharedMaterial=MusicOffMat;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnEnable()
{



}
private void	EnableSoundMat()
{
GetComponent<Renderer>().sharedMaterial=MusicOnMat;

}
private void DisableSoundMat()
{
GetComponent<Renderer>().sharedMaterial=MusicOffMat;

}



}
