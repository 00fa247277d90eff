// Stand-in for the Unity engine (not Unity's code): enums, attributes, time, screen, application,
// debug output and input, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only three keys exist here, where Unity's KeyCode lists every key, so any other name given
	/// to GetKey(string) makes Enum.Parse throw.
	/// </summary>
	public enum KeyCode
	{
		Escape,
		A,
		S
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public enum HideFlags
	{
		HideInHierarchy
	}

	public enum PrimitiveType
	{
		Cube
	}

	public enum CameraClearFlags
	{
		Skybox,
		Depth
	}

	public enum TextAnchor
	{
		UpperCenter,
		LowerCenter
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }

		/// <summary>
		/// Gives the simulated game time, where Unity gives wall-clock time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; }

		public static int height { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath { get { Directory.CreateDirectory (Engine.DataPath); return Engine.DataPath; } }

		public static void LoadLevel (int index)
		{
			Engine.RequestLoad (index, null);
		}

		public static void LoadLevel (string name)
		{
			Engine.RequestLoad (Engine.SceneIndex (name), null);
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			var op = new AsyncOperation ();
			Engine.RequestLoad (index, op);
			return op;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return LoadLevelAsync (Engine.SceneIndex (name));
		}

		public static void OpenURL (string url)
		{
			// Only records and logs the link, where Unity opens it.
			Engine.OpenedUrls.Add (url);
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			// Only sets a flag the host can read, where Unity closes the player.
			Engine.QuitCalled = true;
			Debug.Log ("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			string s = message == null ? "Null" : message.ToString ();
			Engine.Logs.Add (s);
			if (Engine.Echo)
				Console.WriteLine (s);
		}

		public static void LogError (object message)
		{
			Engine.Errors.Add (message == null ? "Null" : message.ToString ());
			Log (message);
		}

		/// <summary>
		/// Draws nothing, where Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f)
		{
		}

	}

	public struct Touch
	{
		public Vector2 position { get; set; }

		public Vector2 deltaPosition { get; set; }

		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		internal static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		internal static List<Touch> touchList = new List<Touch> ();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton (int button)
		{
			return buttons [button];
		}

		public static bool GetMouseButtonDown (int button)
		{
			return buttonsDown [button];
		}

		public static bool GetMouseButtonUp (int button)
		{
			return buttonsUp [button];
		}

		static KeyCode Code (string name)
		{
			return (KeyCode)Enum.Parse (typeof(KeyCode), name, true);
		}

		public static bool GetKey (KeyCode key)
		{
			return keys.Contains (key);
		}

		public static bool GetKey (string name)
		{
			return GetKey (Code (name));
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static bool GetKeyDown (string name)
		{
			return GetKeyDown (Code (name));
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains (key);
		}

		public static bool GetKeyUp (string name)
		{
			return GetKeyUp (Code (name));
		}

		public static int touchCount { get { return touchList.Count; } }

		public static Touch[] touches { get { return touchList.ToArray (); } }

		public static Touch GetTouch (int index)
		{
			return touchList [index];
		}

	}
}
