// Stand-in for the Unity engine (not Unity's code): objects, components, life cycle, messages,
// Invoke and coroutines, as the game's scripts rely on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		static int lastId;
		internal readonly int id = ++lastId;
		string objName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object o)
		{
			return o is Object ? this == (Object)o : (o == null && destroyed);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			if ((object)obj != null)
				Engine.destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return FindObjectsOfType (typeof(T)).Cast<T> ().ToArray ();
		}

		public static Object[] FindObjectsOfType (Type t)
		{
			var list = new List<Object> ();
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (!go.activeInHierarchy)
					continue;
				if (t.IsInstanceOfType (go))
					list.Add (go);
				foreach (Component c in go.components)
					if (!c.destroyed && t.IsInstanceOfType (c))
						list.Add (c);
			}
			return list.ToArray ();
		}

	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep, activeSelfFlag = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = new Transform ();
			transform.Attach (this);
			components.Add (transform);
		}

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value)
				return;
			var before = Engine.ActiveStates (this);
			activeSelfFlag = value;
			Engine.ActiveChanged (before);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type t)
		{
			var c = (Component)Activator.CreateInstance (t);
			c.Attach (this);
			components.Add (c);
			if (activeInHierarchy)
				Engine.Awaken (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return GetComponent (typeof(T)) as T;
		}

		public Component GetComponent (Type t)
		{
			return components.FirstOrDefault (c => !c.destroyed && t.IsInstanceOfType (c));
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.Where (c => !c.destroyed).OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> (false);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : class
		{
			var list = new List<T> ();
			Collect (transform, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (Transform t, bool includeInactive, List<T> list) where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			list.AddRange (t.gameObject.GetComponents<T> ());
			foreach (Transform child in t.children.ToArray ())
				Collect (child, includeInactive, list);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Engine.Deliver (new[] { this }, methodName, value, options);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var list = new List<GameObject> ();
			for (Transform t = transform; t != null; t = t.parent)
				list.Add (t.gameObject);
			Engine.Deliver (list, methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options)
		{
			SendMessageUpwards (methodName, null, options);
		}

		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var list = new List<GameObject> ();
			AddTree (transform, list);
			Engine.Deliver (list, methodName, value, options);
		}

		static void AddTree (Transform t, List<GameObject> list)
		{
			list.Add (t.gameObject);
			foreach (Transform child in t.children.ToArray ())
				AddTree (child, list);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			// Adds a plain Renderer and a BoxCollider only, where Unity's cube also gets a
			// MeshFilter with the cube mesh and a MeshRenderer with the default material.
			var go = new GameObject (type.ToString ());
			go.AddComponent<Renderer> ();
			go.AddComponent<BoxCollider> ();
			return go;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal bool awoken;

		internal virtual void Attach (GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () where T : class
		{
			return owner.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return owner.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage (methodName, value, options);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			owner.SendMessage (methodName, null, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessageUpwards (methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value)
					return;
				bool was = isActiveAndEnabled;
				enabledFlag = value;
				if (was != isActiveAndEnabled)
					Engine.EnabledChanged (this, !was);
			}
		}

		public bool isActiveAndEnabled { get { return enabledFlag && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>> ();

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			if (Engine.Find (GetType (), methodName) == null) {
				Debug.LogError ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
				return;
			}
			invokes.Add (new KeyValuePair<string, float> (methodName, Time.time + Math.Max (0f, time)));
			Engine.invokers.Add (this);
		}

		public void CancelInvoke ()
		{
			invokes.Clear ();
		}

		public void CancelInvoke (string methodName)
		{
			invokes.RemoveAll (i => i.Key == methodName);
		}

		public bool IsInvoking (string methodName)
		{
			return invokes.Any (i => i.Key == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var co = new Coroutine (this, routine);
			Engine.coroutines.Add (co);
			co.Step ();
			return co;
		}

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName, value, true));
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine co in Engine.coroutines.Where (c => c.owner == this).ToArray ())
				co.Stop ();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waitingOn;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done, endOfFrame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push (routine);
		}

		internal void Stop ()
		{
			done = true;
			Engine.coroutines.Remove (this);
		}

		internal bool Ready {
			get {
				if (done || endOfFrame || Time.frameCount < resumeFrame || Time.time < resumeAt - 1e-5f)
					return false;
				if (waitingOn is WWW)
					return ((WWW)waitingOn).isDone;
				if (waitingOn is AsyncOperation)
					return ((AsyncOperation)waitingOn).isDone;
				if (waitingOn is Coroutine)
					return ((Coroutine)waitingOn).done;
				return true;
			}
		}

		internal void Step ()
		{
			endOfFrame = false;
			waitingOn = null;
			while (!done) {
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) {
					Stop ();
					return;
				}
				IEnumerator top = stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogError (e);
					Stop ();
					return;
				}
				if (!more) {
					stack.Pop ();
					if (stack.Count == 0) {
						Stop ();
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					stack.Push ((IEnumerator)y);
					continue;
				}
				resumeFrame = Time.frameCount + 1;
				resumeAt = 0;
				if (y is WaitForSeconds)
					resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForEndOfFrame) {
					endOfFrame = true;
					resumeFrame = Time.frameCount;
				} else if (y is WWW || y is AsyncOperation || y is Coroutine) {
					waitingOn = y;
					resumeFrame = Time.frameCount;
				}
				return;
			}
		}

		internal void StepAtEndOfFrame ()
		{
			if (endOfFrame && !done)
				Step ();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }

		public bool isDone { get; internal set; }
	}
}
