/*
 * Ties a power effect's lifetime to resets, scoring and sound. When the effect is disabled, it
 * sends its source object home and sends IncrementScore upward. When it is enabled, it asks
 * BaseToPlaySound for the sound that matches its name.
 */
using UnityEngine;

public class ResetMessage : MonoBehaviour
{

public GameObject IdealPosition;
public GameObject BaseToPlaySound;

		void Start ()
		 {

		 }

	// Update is called once per frame
		void Update ()
		{
	
		}
		void OnDisable()
		{
				// DontRequireReceiver lets both messages go unanswered without an error.
				IdealPosition.SendMessage("ResetToIdealPosi", SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessageUpwards ("IncrementScore", SendMessageOptions.DontRequireReceiver);			
		
		}
	void OnEnable()
	{
				if(gameObject.name =="FireBall")
				{
				// These sound messages are sent without DontRequireReceiver, so Unity logs an
				// error if BaseToPlaySound has no matching method.
				BaseToPlaySound.SendMessage("ExplosionSound");
				}
				else if(gameObject.name =="FireWall")
				{
				BaseToPlaySound.SendMessage("LightSound");
				}
				// Unity names an instantiated copy of an object called Meat "Meat(Clone)".
				if(gameObject.name =="Meat(Clone)")
				{
				BaseToPlaySound.SendMessage("MeatSound");
				}
	
	}

	
		void ResetPowerIfActive2()
		{
			IdealPosition.SendMessage("ResetToIdealPosi", SendMessageOptions.DontRequireReceiver);
		}


}
