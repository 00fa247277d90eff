/*
 * Turns off emission on all child particle systems in Awake, then one frame later turns it back on
 * and restarts each system with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	void Awake()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = false;
		}
		
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		// Yielding null resumes this coroutine on the next frame.
		yield return null;

		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
