/*
 * Shows a blood particle briefly when a character's death clip starts. Update matches the object's
 * name to one death clip. On a frame where that clip is enabled at time 0, it activates
 * BloodParticle and queues DisableBloodParticle to hide it 1.5 seconds later.
 */
using UnityEngine;

public class ZombieBlood : MonoBehaviour
{
	/// <summary>
	/// Must be assigned, because both Update and DisableBloodParticle call methods on it.
	/// </summary>
	public GameObject BloodParticle;
	// Use this for initialization
	void Start ()
	{	
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Names pair with clips as boy to DeathB, girl to DeathG, man to DeathM and women to
		// DeathW, the clips that ZombieDeathMSG.ZombieDied plays. Any other name never shows the
		// particle.
		if(this.gameObject.name == "boy1" && this.GetComponent<Animation>()["DeathB"].enabled && this.GetComponent<Animation>()["DeathB"].time == 0)
		{
			BloodParticle.SetActive(true);
			// Each qualifying frame queues its own call, and the activeSelf check makes later
			// calls do nothing once the particle is hidden.
			Invoke("DisableBloodParticle",1.5f);
		}	
		if(this.gameObject.name == "girl1" && this.GetComponent<Animation>()["DeathG"].enabled && this.GetComponent<Animation>()["DeathG"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
		if(this.gameObject.name == "man1" && this.GetComponent<Animation>()["DeathM"].enabled && this.GetComponent<Animation>()["DeathM"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
		if(this.gameObject.name == "women1" && this.GetComponent<Animation>()["DeathW"].enabled && this.GetComponent<Animation>()["DeathW"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
		
		if(this.gameObject.name == "boy2" && this.GetComponent<Animation>()["DeathB"].enabled && this.GetComponent<Animation>()["DeathB"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}	
		if(this.gameObject.name == "girl2" && this.GetComponent<Animation>()["DeathG"].enabled && this.GetComponent<Animation>()["DeathG"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
		if(this.gameObject.name == "man2" && this.GetComponent<Animation>()["DeathM"].enabled && this.GetComponent<Animation>()["DeathM"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
		if(this.gameObject.name == "women2" && this.GetComponent<Animation>()["DeathW"].enabled && this.GetComponent<Animation>()["DeathW"].time == 0)
		{
			BloodParticle.SetActive(true);
			Invoke("DisableBloodParticle",1.5f);
		}
	}
	void  DisableBloodParticle (){
		if(BloodParticle.activeSelf==true){
			BloodParticle.SetActive(false);
		}
	}
}
