/*
 * On ZombieDied, plays the character's death clip. One second later it sends ResetDeadZombie
 * upward and re-aims the character. Re-aiming follows the parity of TouchToKill.currentLevelNo2:
 * odd levels use OddManager and even levels use EvenManager. Each of these turns one named
 * character to Y 165 inside a level band and to Y 180 outside it. ZombieResetAfterTrigger takes
 * the same path with ResetLiveZombies and no death clip.
 */
using UnityEngine;

public class ZombieDeathMSG : MonoBehaviour {
	public int CurrnetLevelBinary;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// C# remainder keeps the sign, so level 7 gives 1 and level 8 gives 0. A negative level
		// gives -1, and PingPongMovement then changes nothing.
		CurrnetLevelBinary = TouchToKill.currentLevelNo2 % 2;
	}

	void ZombieDied ()
	{
		// Numbered variants share one clip. Other names, such as Civiloun1, play nothing and
		// schedule no reset.
		if(this.gameObject.name == "boy1" || this.gameObject.name == "boy2")
		{
			if( this.GetComponent<Animation>().IsPlaying("WalkB"))
			{
				// Stop halts every clip on this Animation, not only the walk clip.
				this.GetComponent<Animation>().Stop();
			}
			this.GetComponent<Animation>().Play("DeathB");
			// The reset fires one second after the clip starts, whatever the clip's length.
			Invoke("ResetZombieAfterDeath",1);
		}
		if(this.gameObject.name == "girl1" || this.gameObject.name == "girl2")
		{
			if( this.GetComponent<Animation>().IsPlaying("WalkG"))
			{
				this.GetComponent<Animation>().Stop();
			}
			this.GetComponent<Animation>().Play("DeathG");
			Invoke("ResetZombieAfterDeath",1);
		}
		
		if(this.gameObject.name == "man1" || this.gameObject.name == "man2")
		{
			if( this.GetComponent<Animation>().IsPlaying("WalkM"))
			{
				this.GetComponent<Animation>().Stop();
			}
			this.GetComponent<Animation>().Play("DeathM");
			Invoke("ResetZombieAfterDeath",1);
		}
		if(this.gameObject.name == "women1" || this.gameObject.name == "women2")
		{
			if( this.GetComponent<Animation>().IsPlaying("WalkW"))
			{
				this.GetComponent<Animation>().Stop();
			}
			this.GetComponent<Animation>().Play("DeathW");
			Invoke("ResetZombieAfterDeath",1);
		}
	}
	void ZombieResetAfterTrigger ()
	{
		this.gameObject.SendMessageUpwards("ResetLiveZombies",this.gameObject.name);
		PingPongMovement();
	}
	void ResetZombieAfterDeath ()
	{
		this.gameObject.SendMessageUpwards("ResetDeadZombie",this.gameObject.name);
		PingPongMovement();
	}
	void PingPongMovement()
	{
		if (CurrnetLevelBinary == 1) 
		{
			OddManager();
		} else if (CurrnetLevelBinary == 0) 
		{
			EvenManager();
		}
	}
	
	/// <summary>
	/// Bands are girl1 2–15, women2 16–30, girl2 31–45 and Civiloun2 46–60, and only even levels
	/// reach here. For example, level 20 turns women2 to 165 and the other three to 180. X and Z
	/// are zeroed, and other names keep their rotation.
	/// </summary>
	void EvenManager ()
	{
		Vector3 angles = Vector3.zero;
		if (this.gameObject.name == "girl1") 
		{
			if(TouchToKill.currentLevelNo2>1 && TouchToKill.currentLevelNo2<16)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;

			}
		}
		
		if (this.gameObject.name == "women2") {

			if(TouchToKill.currentLevelNo2>15 && TouchToKill.currentLevelNo2<31)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
			}
		}
		if (this.gameObject.name == "girl2") {
			if(TouchToKill.currentLevelNo2>30 && TouchToKill.currentLevelNo2<46)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
			}
		}
		if (this.gameObject.name == "Civiloun2") {
			if(TouchToKill.currentLevelNo2>45 && TouchToKill.currentLevelNo2<61)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
			}
		}
	}
	
	/// <summary>
	/// Bands are man2 2–20, boy2 21–40 and Civiloun1 41–60, for odd levels only. Level 61 or above
	/// gives each of them 180.
	/// </summary>
	void OddManager ()
	{
		Vector3 angles = Vector3.zero;
		if (this.gameObject.name == "man2") 
		{
			if(TouchToKill.currentLevelNo2>1 && TouchToKill.currentLevelNo2<21)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
				
			}
		}	
		if (this.gameObject.name == "boy2") 
		{
			if(TouchToKill.currentLevelNo2>20 && TouchToKill.currentLevelNo2<41)
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			}
			else
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
				
			}
		}
		if (this.gameObject.name == "Civiloun1") 
		{
			if (TouchToKill.currentLevelNo2 > 40 && TouchToKill.currentLevelNo2 < 61) 
			{
				angles.y = 165;
				transform.localEulerAngles = angles;
			} 
			else 
			{
				angles.y = 180;
				transform.localEulerAngles = angles;
				
			}
		}
	}
}
