using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Game.Tests
{
	// Base of every test: a new world, and small builders that play the scene's part. A test fails
	// when the game logged an error that it did not expect (a test that expects one checks it and
	// clears Engine.Errors).
	public abstract class World : IDisposable
	{
		protected World ()
		{
			Engine.Reset ();
			PRIDALIN.InputX.enabled = true;
		}

		public virtual void Dispose ()
		{
			Assert.Equal ("", string.Join ("\n", Engine.Errors));
		}

		protected static GameObject Obj (string name, Transform parent = null, bool active = true)
		{
			var go = new GameObject (name);
			if (parent != null)
				go.transform.parent = parent;
			go.SetActive (active);
			return go;
		}

		protected static T Add<T> (string name, Transform parent = null) where T : Component
		{
			return Obj (name, parent).AddComponent<T> ();
		}

		// A cube with a renderer and a box collider, as a clickable button would be.
		protected static GameObject Button (string name, Vector3 position, Transform parent = null)
		{
			GameObject go = GameObject.CreatePrimitive (PrimitiveType.Cube);
			go.name = name;
			go.transform.parent = parent;
			go.transform.position = position;
			return go;
		}

		protected static Camera MainCamera ()
		{
			Camera cam = Add<Camera> ("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3 (0, 0, -10);
			return cam;
		}

		// Runs frames, in real time too (for answers from the network), until done; ten seconds at most.
		protected static void Until (Func<bool> done)
		{
			var sw = System.Diagnostics.Stopwatch.StartNew ();
			while (!done () && sw.ElapsedMilliseconds < 10000) {
				Engine.Step ();
				System.Threading.Thread.Sleep (2);
			}
			Assert.True (done ());
		}

		protected static void Scene (Action build)
		{
			Engine.Build (build);
		}
	}
}
