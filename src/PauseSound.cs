/*
 * Plays one-shot sound effects on this object's AudioSource when other scripts send the matching
 * message, such as PlayPauseSound from the buttons. RetrySameLevel, sent by Retry, waits two
 * seconds before resuming zombie time and resetting PlayerLife.counter to 3.
 */
using UnityEngine;

public class PauseSound : MonoBehaviour 
{
	public AudioClip ButtonClick;
	public AudioClip MeatClip;
	public AudioClip ExplosionSoundClip;
	public AudioClip LightSoundClip;
	public AudioClip ZombieDeathSoundClip;
	public AudioClip CivilianDied;
	public GameObject ZombieCenter;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void PlayPauseSound()
	{
		// PlayOneShot lets rapid clicks overlap instead of cutting each other off.
		GetComponent<AudioSource>().PlayOneShot (ButtonClick);
	}
	void ExplosionSound()
	{
		GetComponent<AudioSource>().PlayOneShot (ExplosionSoundClip);
	}
	void MeatSound()
	{
		GetComponent<AudioSource>().PlayOneShot (MeatClip);
	}
	void LightSound()
	{
		GetComponent<AudioSource>().PlayOneShot (LightSoundClip);
	}
	void ZombieDeadSound()
	{
		GetComponent<AudioSource>().PlayOneShot (ZombieDeathSoundClip);
	}
	void CivilianDeath()
	{
		GetComponent<AudioSource>().PlayOneShot (CivilianDied);
	}
	void RetrySameLevel()
	{
		Invoke ("ResumeSpeedAfter2Sec",2f);
	}
	void ResumeSpeedAfter2Sec()
	{
		ZombieCenter.BroadcastMessage ("ResumeTimeController");
		PlayerLife.counter = 3;
		
	}
	
}
