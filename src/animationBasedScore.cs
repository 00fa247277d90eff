/*
 * Awards score when a character's death clip is at time 0. Each frame, PointVariation matches the
 * name to its clip. When that clip is enabled at exactly time 0, it sends ZombieDeadSound to
 * BaseToSound and calls AllInOneScoreByTouch. That method sends incre upward with points chosen by
 * Zspeed.Speed, but only while the static TouchToKill.CanIncre is true, and clears the flag after
 * awarding. The IncreaWithPoint message runs the same check through AllinOneByPower, which uses
 * the same table without reading or clearing CanIncre.
 */
using UnityEngine;

public class animationBasedScore : MonoBehaviour {
	/// <summary>
	/// Receives ZombieDeadSound on every qualifying frame, with no CanIncre guard.
	/// </summary>
	public GameObject BaseToSound;
	/// <summary>
	/// Its Speed is compared by exact float equality, so only the listed literal values score.
	/// </summary>
	public ZombieAnimation Zspeed;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Has no effect unless a death clip is enabled at time 0 on this same frame.
	/// </summary>
	void IncreaWithPoint ()
	{
		PointVariationByPowers ();
	}
	// Update is called once per frame
	void Update () {
		// Runs every frame, and the time-0 test is what keeps scoring from firing during the rest
		// of the clip.
		PointVariation ();
	}

	void PointVariationByPowers ()
	{
		// Names outside the eight listed never score here.
		if (this.gameObject.name == "boy1" && this.GetComponent<Animation> () ["DeathB"].enabled 
			&& this.GetComponent<Animation> () ["DeathB"].time == 0) 
		{


			AllinOneByPower();

		}
		
		if (this.gameObject.name == "boy2" && this.GetComponent<Animation> () ["DeathB"].enabled 
			&& this.GetComponent<Animation> () ["DeathB"].time == 0) 
		{

			AllinOneByPower();

		}
		
		if (this.gameObject.name == "girl1" && this.GetComponent<Animation> () ["DeathG"].enabled 
			&& this.GetComponent<Animation> () ["DeathG"].time == 0) 
		{

			AllinOneByPower();

		}
		
		if (this.gameObject.name == "girl2" && this.GetComponent<Animation> () ["DeathG"].enabled 
			&& this.GetComponent<Animation> () ["DeathG"].time == 0) 
		{

			AllinOneByPower();

		}
		
		if (this.gameObject.name == "man1" && this.GetComponent<Animation> () ["DeathM"].enabled 
			&& this.GetComponent<Animation> () ["DeathM"].time == 0) 
		{

			AllinOneByPower();

		}
		
		if (this.gameObject.name == "man2" && this.GetComponent<Animation> () ["DeathM"].enabled 
			&& this.GetComponent<Animation> () ["DeathM"].time == 0) 
		{


			AllinOneByPower();

		}
		
		if (this.gameObject.name == "women1" && this.GetComponent<Animation> () ["DeathW"].enabled 
			&& this.GetComponent<Animation> () ["DeathW"].time == 0) 
		{

			AllinOneByPower();

		}
		if (this.gameObject.name == "women2" && this.GetComponent<Animation> () ["DeathW"].enabled 
			&& this.GetComponent<Animation> () ["DeathW"].time == 0) 
		{

			AllinOneByPower();
		}
	}

	/// <summary>
	/// Sends at most one message per call, since the three chains test distinct values. An unlisted
	/// Speed, such as 0.7, awards nothing.
	/// </summary>
	void AllinOneByPower ()
	{


		if (Zspeed.Speed == 0.5f) {
			// The integer Random.Range excludes its upper bound, so this awards 5 to 9.
			this.gameObject.SendMessageUpwards ("incre", Random.Range (5, 10));
		} else if (Zspeed.Speed == 0.8f) {
			// From here each listed speed awards 2 more than the one before: 15 at 0.8 up to 37 at
			// 1.7.
			this.gameObject.SendMessageUpwards ("incre", 15);
		} else if (Zspeed.Speed == 0.9f) {
			this.gameObject.SendMessageUpwards ("incre", 17);
		} else if (Zspeed.Speed == 1f) {
			this.gameObject.SendMessageUpwards ("incre", 19);
		}


		if (Zspeed.Speed == 1.1f) {
			this.gameObject.SendMessageUpwards ("incre", 21);
		} else if (Zspeed.Speed == 1.2f) {
			this.gameObject.SendMessageUpwards ("incre", 23);
		} else if (Zspeed.Speed == 1.25f) {
			this.gameObject.SendMessageUpwards ("incre", 25);
		} else if (Zspeed.Speed == 1.3f) {
			this.gameObject.SendMessageUpwards ("incre", 27);
		}

		if (Zspeed.Speed == 1.4f) {
			this.gameObject.SendMessageUpwards ("incre", 29);
		} else if (Zspeed.Speed == 1.5f) {
			this.gameObject.SendMessageUpwards ("incre", 31);
		} else if (Zspeed.Speed == 1.55f) {
			this.gameObject.SendMessageUpwards ("incre", 33);
		} else if (Zspeed.Speed == 1.6f) {
			this.gameObject.SendMessageUpwards ("incre", 35);
		} else if (Zspeed.Speed == 1.7f) {
			this.gameObject.SendMessageUpwards ("incre", 37);
		}
	}

	/// <summary>
	/// Same name and clip checks as PointVariationByPowers, with the sound added and the CanIncre
	/// gate applied.
	/// </summary>
	void PointVariation ()
	{
		if (this.gameObject.name == "boy1" && this.GetComponent<Animation> () ["DeathB"].enabled 
			&& this.GetComponent<Animation> () ["DeathB"].time == 0) 
		{
			// Sent before the award and regardless of CanIncre, so every qualifying frame repeats
			// the sound.
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "boy2" && this.GetComponent<Animation> () ["DeathB"].enabled 
			&& this.GetComponent<Animation> () ["DeathB"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "girl1" && this.GetComponent<Animation> () ["DeathG"].enabled 
			&& this.GetComponent<Animation> () ["DeathG"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "girl2" && this.GetComponent<Animation> () ["DeathG"].enabled 
			&& this.GetComponent<Animation> () ["DeathG"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "man1" && this.GetComponent<Animation> () ["DeathM"].enabled 
			&& this.GetComponent<Animation> () ["DeathM"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "man2" && this.GetComponent<Animation> () ["DeathM"].enabled 
			&& this.GetComponent<Animation> () ["DeathM"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "women1" && this.GetComponent<Animation> () ["DeathW"].enabled 
			&& this.GetComponent<Animation> () ["DeathW"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();

		}
		
		if (this.gameObject.name == "women2" && this.GetComponent<Animation> () ["DeathW"].enabled 
			&& this.GetComponent<Animation> () ["DeathW"].time == 0) 
		{
			BaseToSound.SendMessage("ZombieDeadSound");

			AllInOneScoreByTouch();
		}
	}

	void AllInOneScoreByTouch ()
	{
		// A static flag shared by every instance. The first qualifying award clears it, and later
		// deaths score nothing here until it is set true again.
		if (TouchToKill.CanIncre == true) 
		{
		
			if (Zspeed.Speed == 0.5f) {
				this.gameObject.SendMessageUpwards ("incre", Random.Range (5, 10));
				// Cleared only when a listed speed matched, so an unlisted speed leaves the gate
				// open.
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 0.8f) {
				this.gameObject.SendMessageUpwards ("incre", 15);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 0.9f) {
				this.gameObject.SendMessageUpwards ("incre", 17);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1f) {
				this.gameObject.SendMessageUpwards ("incre", 19);
				TouchToKill.CanIncre = false;
			}
			
			
			if (Zspeed.Speed == 1.1f) {
				this.gameObject.SendMessageUpwards ("incre", 21);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.2f) {
				this.gameObject.SendMessageUpwards ("incre", 23);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.25f) {
				this.gameObject.SendMessageUpwards ("incre", 25);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.3f) {
				this.gameObject.SendMessageUpwards ("incre", 27);
				TouchToKill.CanIncre = false;
			}
			
			if (Zspeed.Speed == 1.4f) {
				this.gameObject.SendMessageUpwards ("incre", 29);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.5f) {
				this.gameObject.SendMessageUpwards ("incre", 31);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.55f) {
				this.gameObject.SendMessageUpwards ("incre", 33);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.6f) {
				this.gameObject.SendMessageUpwards ("incre", 35);
				TouchToKill.CanIncre = false;
			} else if (Zspeed.Speed == 1.7f) {
				this.gameObject.SendMessageUpwards ("incre", 37);
				TouchToKill.CanIncre = false;
			}
		}
	}
}
