/*
 * Polls every half second whether the particle system, children included, is still alive, then
 * deactivates or destroys the object and stops polling.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		// Started on each enable, so an object that was only deactivated polls again when
		// reactivated.
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive() 
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);

			if (!GetComponent<ParticleSystem> ().IsAlive(true))
			{
				if (OnlyDeactivate)
				{
					gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(gameObject);
				
				break;
			}
		}
	}
}
