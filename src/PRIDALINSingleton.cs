/*
 * Lazily supplies one instance per T. Instance searches the scene for a T, or else creates a
 * GameObject named after T that holds one.
 */
using UnityEngine;

public abstract class PRIDALINSingleton<T> : PRIDALINMonoBehaviourBase where T : PRIDALINMonoBehaviourBase
{
	private static T m_Instance;
	protected PRIDALINSingleton ()
	{
	}

	public static T Instance {
		get {
			// Also true once the cached object is destroyed, so a replacement is found or created.
			if (m_Instance == null) {
				m_Instance = FindObjectOfType<T> ();
		
				if (m_Instance == null) {
					GameObject go = new GameObject (typeof(T) + "_Instance");
					m_Instance = go.AddComponent<T> ();
					Debug.Log (typeof(T) + " not found. Created new instance!");
				}
			}
			return m_Instance;
		}
	}
	
	public void Empty ()
	{
		
	}
	
	public void Destroy ()
	{
		Destroy (gameObject);
	}
	
	public void SetDontDestroyOnLoad ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
