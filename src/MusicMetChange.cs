/*
 * Each time the object is enabled, it gives this renderer the on or off sound material according
 * to NewSplash.IsSoundOn. MusicOn and MusicOff assign the same two materials directly.
 */
using UnityEngine;

public class MusicMetChange : MonoBehaviour
{

public Material MusicOnMat;
public Material MusicOffMat;

private void MusicOn()
{
GetComponent<Renderer>().sharedMaterial=MusicOnMat;
}
private void MusicOff()
{
GetComponent<Renderer>().sharedMaterial=MusicOffMat;
}


void OnEnable()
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

}
