// Stand-in for the Unity engine (not Unity's code). Engine is the host's part, which Unity itself
// does not have: the example and the tests use it to reset the world, register and load scenes,
// run frames at a fixed step, drive the pointer, keys and touches, and read back what the game did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Each Step adds exactly this to Time.time and uses it as deltaTime, where Unity's frame
		/// time follows the clock; Run(0.5f) thus rounds 0.5 / (1/60) to 30 frames.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		internal static readonly HashSet<MonoBehaviour> invokers = new HashSet<MonoBehaviour> (ReferenceEqualityComparer.Instance);
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static HashSet<(int, int)> touching = new HashSet<(int, int)> ();
		static int building, pendingLoad = -1;
		static AsyncOperation pendingOp;
		static GameObject mouseTarget, hoverTarget;

		public static readonly List<string> Logs = new List<string> (), Errors = new List<string> (), OpenedUrls = new List<string> ();
		public static bool QuitCalled, Echo;
		public static string DataPath = Path.Combine (Path.GetTempPath (), "unity-standin"), ResourcesPath = "Resources";

		static partial void ResetMedia ();

		static partial void TickMedia (float dt);

		// A new world: no objects, scenes, input or records; time 0. The data folder is a new one
		// unless one is given (pass the old one to play a restart that keeps PlayerPrefs).
		public static void Reset (string dataPath = null)
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			destroyQueue.Clear ();
			invokers.Clear ();
			coroutines.Clear ();
			scenes.Clear ();
			touching.Clear ();
			building = 0;
			pendingLoad = -1;
			pendingOp = null;
			mouseTarget = hoverTarget = null;
			Logs.Clear ();
			Errors.Clear ();
			OpenedUrls.Clear ();
			QuitCalled = false;
			DataPath = dataPath ?? Path.Combine (Path.GetTempPath (), "unity-standin-" + Guid.NewGuid ().ToString ("N"));
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.keys.Clear ();
			Input.touchList.Clear ();
			Input.mousePosition = Vector3.zero;
			Array.Clear (Input.buttons, 0, 3);
			ClearEdges ();
			SetScreen (1280, 720);
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Random.rng = new System.Random (1);
			ResetMedia ();
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static int RegisterScene (string name, Action builder)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, builder));
			return scenes.Count - 1;
		}

		internal static int SceneIndex (string name)
		{
			return scenes.FindIndex (s => s.Key == name);
		}

		// Loads a registered scene at once (the way the player starts the first one).
		public static void LoadScene (int index)
		{
			DoLoad (index);
		}

		public static void LoadScene (string name)
		{
			DoLoad (SceneIndex (name));
		}

		// Runs a builder as a scene loads: the objects it makes are awoken after it returns, with
		// their fields already wired.
		public static void Build (Action builder)
		{
			building++;
			try {
				builder ();
			} finally {
				building--;
			}
			if (building == 0)
				foreach (GameObject go in objects.ToArray ())
					if (go.activeInHierarchy)
						foreach (Component c in go.components.ToArray ())
							Awaken (c);
		}

		internal static void RequestLoad (int index, AsyncOperation op)
		{
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError ("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingLoad = index;
			pendingOp = op;
		}

		static void DoLoad (int index)
		{
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError ("Scene " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keep)
					DestroyNow (go);
			touching.Clear ();
			var kept = objects.ToArray ();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].Key;
			Build (scenes [index].Value);
			// Only objects that lived through the load get OnLevelWasLoaded, where Unity sends it
			// to the new scene's objects too.
			foreach (GameObject go in kept)
				Deliver (new[] { go }, "OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}

		public static void Step ()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			var live = Behaviours ();
			foreach (MonoBehaviour b in live)
				StartIfDue (b);
			Triggers ();
			MouseEvents ();
			foreach (MonoBehaviour b in live)
				if (b.isActiveAndEnabled) {
					StartIfDue (b);
					Call (b, "Update", null, false);
				}
			// Due invokes run in the order of their due times, across behaviours, as in Unity.
			var due = invokers.ToArray ().SelectMany (b => b.invokes.Where (i => i.Value <= Time.time + 1e-5f).Select (i => (b, i))).OrderBy (d => d.i.Value).ToList ();
			foreach (var (b, inv) in due)
				if (b.invokes.Remove (inv) && !b.destroyed)
					Call (b, inv.Key, null, false);
			invokers.RemoveWhere (b => b.invokes.Count == 0);
			foreach (Coroutine co in coroutines.ToArray ())
				if (co.Ready)
					co.Step ();
			foreach (MonoBehaviour b in live)
				if (b.isActiveAndEnabled && b.started)
					Call (b, "LateUpdate", null, false);
			TickMedia (FrameTime);
			foreach (Coroutine co in coroutines.ToArray ())
				co.StepAtEndOfFrame ();
			foreach (var d in destroyQueue.ToArray ())
				if (d.Value <= Time.time + 1e-5f) {
					destroyQueue.Remove (d);
					DestroyNow (d.Key);
				}
			if (pendingLoad >= 0) {
				AsyncOperation op = pendingOp;
				// A LoadLevel with no operation loads at the end of the first Step that sees it;
				// an async one takes four such Steps: progress goes 0.3, 0.6 and then 0.9
				// (capped), and on the fourth the scene is built and isDone set, where in Unity
				// the time depends on the load itself.
				if (op != null && op.progress < 0.9f)
					op.progress = Math.Min (0.9f, op.progress + 0.3f);
				else {
					int index = pendingLoad;
					pendingLoad = -1;
					pendingOp = null;
					DoLoad (index);
					if (op != null) {
						op.progress = 1f;
						op.isDone = true;
					}
				}
			}
			ClearEdges ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Step ();
		}

		public static void Run (float seconds)
		{
			Frames ((int)Math.Round (seconds / FrameTime));
		}

		static void ClearEdges ()
		{
			Input.keysDown.Clear ();
			Input.keysUp.Clear ();
			Array.Clear (Input.buttonsDown, 0, 3);
			Array.Clear (Input.buttonsUp, 0, 3);
		}

		// Input: each call sets the state and runs one frame, so a Down or Up lasts that frame.
		public static void PointerDown (Vector2 screen)
		{
			Input.mousePosition = screen;
			Input.buttons [0] = Input.buttonsDown [0] = true;
			Step ();
		}

		public static void PointerMove (Vector2 screen)
		{
			Input.mousePosition = screen;
			Step ();
		}

		public static void PointerUp ()
		{
			Input.buttons [0] = false;
			Input.buttonsUp [0] = true;
			Step ();
		}

		public static void Tap (Vector2 screen)
		{
			PointerDown (screen);
			PointerUp ();
		}

		public static void Tap (GameObject go)
		{
			Tap (ScreenPoint (go));
		}

		public static void PointerDown (GameObject go)
		{
			PointerDown (ScreenPoint (go));
		}

		// Where the object's collider shows on screen, through the first camera that shows it and whose ray picks it.
		public static Vector2 ScreenPoint (GameObject go)
		{
			Collider col = go.GetComponent<Collider> ();
			Vector3 p = col != null ? col.bounds.center : go.transform.position;
			foreach (Camera cam in Cameras ()) {
				Vector3 s = cam.WorldToScreenPoint (p);
				RaycastHit hit;
				bool onScreen = s.z > 0 && s.x >= 0 && s.y >= 0 && s.x <= Screen.width && s.y <= Screen.height;
				if (onScreen && Physics.Raycast (cam.ScreenPointToRay (s), out hit) && hit.collider.gameObject == go)
					return s;
			}
			return Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint (p) : Vector2.zero;
		}

		public static void KeyDown (KeyCode key)
		{
			Input.keys.Add (key);
			Input.keysDown.Add (key);
			Step ();
		}

		public static void KeyUp (KeyCode key)
		{
			Input.keys.Remove (key);
			Input.keysUp.Add (key);
			Step ();
		}

		public static void Key (KeyCode key)
		{
			KeyDown (key);
			KeyUp (key);
		}

		// One frame with these touches; the first one moves the pointer, as in Unity.
		public static void Touches (params Touch[] touches)
		{
			Input.touchList = touches.ToList ();
			if (touches.Length > 0) {
				Touch t = touches [0];
				Input.mousePosition = t.position;
				if (t.phase == TouchPhase.Began)
					Input.buttons [0] = Input.buttonsDown [0] = true;
				else if (t.phase == TouchPhase.Ended) {
					Input.buttons [0] = false;
					Input.buttonsUp [0] = true;
				}
			}
			Step ();
			Input.touchList.Clear ();
		}

		static IEnumerable<Camera> Cameras ()
		{
			Camera main = Camera.main;
			var list = Camera.allCameras.Where (c => c != main).ToList ();
			if (main != null)
				list.Insert (0, main);
			return list;
		}

		static GameObject Pick (Vector3 screen)
		{
			foreach (Camera cam in Cameras ()) {
				RaycastHit hit;
				if (Physics.Raycast (cam.ScreenPointToRay (screen), out hit))
					return hit.collider.gameObject;
			}
			return null;
		}

		/// <summary>
		/// Sends only OnMouseDown, OnMouseDrag, OnMouseUp, OnMouseUpAsButton and OnMouseExit, where
		/// Unity also sends OnMouseEnter and OnMouseOver.
		/// </summary>
		static void MouseEvents ()
		{
			var opts = SendMessageOptions.DontRequireReceiver;
			GameObject hover = Pick (Input.mousePosition);
			if (hoverTarget != null && hoverTarget != hover)
				Deliver (new[] { hoverTarget }, "OnMouseExit", null, opts);
			hoverTarget = hover;
			if (Input.buttonsDown [0]) {
				mouseTarget = hover;
				if (mouseTarget != null)
					Deliver (new[] { mouseTarget }, "OnMouseDown", null, opts);
			} else if (Input.buttons [0] && mouseTarget != null)
				Deliver (new[] { mouseTarget }, "OnMouseDrag", null, opts);
			if (Input.buttonsUp [0] && mouseTarget != null) {
				GameObject target = mouseTarget;
				mouseTarget = null;
				Deliver (new[] { target }, "OnMouseUp", null, opts);
				if (Pick (Input.mousePosition) == target)
					Deliver (new[] { target }, "OnMouseUpAsButton", null, opts);
			}
		}

		/// <summary>
		/// Needs no Rigidbody, where Unity needs one on either collider of the pair; only
		/// OnTriggerEnter is sent, once until the bounds part, and there is no OnTriggerStay or
		/// OnTriggerExit as in Unity.
		/// </summary>
		static void Triggers ()
		{
			var cols = Physics.Colliders ().ToArray ();
			var now = new HashSet<(int, int)> ();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					Collider a = cols [i], b = cols [j];
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects (b.bounds))
						continue;
					var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
					now.Add (key);
					if (touching.Contains (key))
						continue;
					if (a.Live && b.Live)
						Deliver (new[] { a.gameObject }, "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					if (a.Live && b.Live)
						Deliver (new[] { b.gameObject }, "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			touching = now;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
		}

		static void StartIfDue (MonoBehaviour b)
		{
			if (b.started || !b.awoken || !b.isActiveAndEnabled)
				return;
			b.started = true;
			var r = Call (b, "Start", null, false) as IEnumerator;
			if (r != null)
				b.StartCoroutine (r);
		}

		// Life cycle: Awake once, when the object is first active; then OnEnable if enabled.
		internal static void Awaken (Component c)
		{
			if (building > 0 || c.awoken || c.destroyed)
				return;
			c.awoken = true;
			Call (c, "Awake", null, false);
			var b = c as Behaviour;
			if (b != null && b.isActiveAndEnabled)
				Call (c, "OnEnable", null, false);
		}

		internal static Dictionary<Component, bool> ActiveStates (GameObject go)
		{
			var states = new Dictionary<Component, bool> (ReferenceEqualityComparer.Instance);
			foreach (var c in go.GetComponentsInChildren<Component> (true))
				states [c] = c is Behaviour ? ((Behaviour)c).isActiveAndEnabled : c.gameObject.activeInHierarchy;
			return states;
		}

		internal static void ActiveChanged (Dictionary<Component, bool> before)
		{
			foreach (var kv in before) {
				Component c = kv.Key;
				bool now = c is Behaviour ? ((Behaviour)c).isActiveAndEnabled : c.gameObject.activeInHierarchy;
				if (!c.gameObject.activeInHierarchy && c is MonoBehaviour)
					foreach (Coroutine co in coroutines.Where (x => x.owner == c).ToArray ())
						co.Stop ();
				if (building > 0 || now == kv.Value)
					continue;
				if (!c.awoken) {
					if (c.gameObject.activeInHierarchy)
						Awaken (c);
				} else if (c is Behaviour)
					Call (c, now ? "OnEnable" : "OnDisable", null, false);
			}
		}

		internal static void EnabledChanged (Behaviour b, bool nowEnabled)
		{
			if (building > 0)
				return;
			if (!b.awoken)
				Awaken (b);
			else
				Call (b, nowEnabled ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null)
				return;
			var go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray ())
					DestroyNow (child.gameObject);
				foreach (Component c in go.components.ToArray ())
					DestroyComponent (c);
				go.destroyed = true;
				objects.Remove (go);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove (go.transform);
			} else if (obj is Component && !(obj is Transform)) {
				DestroyComponent ((Component)obj);
				((Component)obj).gameObject.components.Remove ((Component)obj);
			} else
				obj.destroyed = true;
		}

		static void DestroyComponent (Component c)
		{
			var b = c as Behaviour;
			if (b != null && b.awoken && b.isActiveAndEnabled)
				Call (b, "OnDisable", null, false);
			if (c.awoken)
				Call (c, "OnDestroy", null, false);
			c.destroyed = true;
			var m = c as MonoBehaviour;
			if (m != null) {
				m.invokes.Clear ();
				invokers.Remove (m);
				foreach (Coroutine co in coroutines.Where (x => x.owner == m).ToArray ())
					co.Stop ();
			}
		}

		// SendMessage and its kin: every component of each active object with a method of that name.
		internal static void Deliver (IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToArray ()) {
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray ())
					if (!c.destroyed && Find (c.GetType (), name) != null) {
						received = true;
						Call (c, name, value, true);
					}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		internal static MethodInfo Find (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1).OrderBy (x => x.GetParameters ().Length).FirstOrDefault ();
				methods [key] = m;
			}
			return m;
		}

		// Calls a method by name, as Unity does for messages, Invoke and the life cycle; an exception
		// in the game's code is logged and the frame goes on.
		internal static object Call (object target, string name, object value, bool withValue)
		{
			MethodInfo m = Find (target.GetType (), name);
			if (m == null)
				return null;
			var ps = m.GetParameters ();
			object[] args = new object[ps.Length];
			if (ps.Length == 1) {
				Type pt = ps [0].ParameterType;
				args [0] = value == null || pt.IsInstanceOfType (value) ? value : Convert.ChangeType (value, pt);
				if (args [0] == null && pt.IsValueType)
					args [0] = Activator.CreateInstance (pt);
			}
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}
	}
}
