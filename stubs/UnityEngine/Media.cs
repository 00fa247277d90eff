// Part of the stand-in for the Unity engine (not Unity's code): blank art and audio placeholders
// that keep the state a renderer, mixer or animator would read, and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// This never gives null. Unity's Find gives null for a shader name that does not exist.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture;

		public Material(Shader shader)
		{
			name = shader == null ? "Material" : shader.name;
			colors["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			mainTexture = source.mainTexture;
			name = source.name;
			foreach (var pair in source.colors)
				colors[pair.Key] = pair.Value;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : new Color(0f, 0f, 0f, 0f);
		}

		public void SetColor(string propertyName, Color value)
		{
			colors[propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		Material own;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }

		// The first read (or the first after sharedMaterial was replaced) gives this renderer a copy of its own.
		public Material material
		{
			get
			{
				if (own == null || !ReferenceEquals(own, sharedMaterial))
				{
					own = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
					own.name += " (Instance)";
					sharedMaterial = own;
				}
				return own;
			}
		}

		public Bounds bounds
		{
			// The box is a unit cube at the transform's position, scaled by lossyScale, with
			// rotation ignored. Unity takes renderer bounds from the mesh.
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// A disabled source or one on an inactive object plays nothing, as in Unity.
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null && isActiveAndEnabled)
				Engine.ClipsPlayed.Add(clip);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AnimationState
	{
		public string name;
		public bool enabled;
		public float time;
		public float speed = 1f;
		/// <summary>
		/// This is fixed at 1 here. In Unity it is the length of the clip.
		/// </summary>
		public float length { get { return 1f; } }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public Animation()
		{
			Engine.Animations.Add(this);
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (var s in states)
					if (s.name == name)
						return s;
				var state = new AnimationState { name = name };
				states.Add(state);
				return state;
			}
		}

		public bool IsPlaying(string name)
		{
			return this[name].enabled;
		}

		// Stops every other clip; a clip already playing goes on from where it is.
		public bool Play(string name)
		{
			var target = this[name];
			foreach (var s in states)
				if (s != target)
					Rewind(s);
			target.enabled = true;
			// This gives true even for a name that had no state and was just added. Unity returns
			// false when there is no such clip.
			return true;
		}

		public void Stop()
		{
			foreach (var s in states)
				Rewind(s);
		}

		static void Rewind(AnimationState s)
		{
			s.enabled = false;
			s.time = 0f;
		}

		internal void Advance(float dt)
		{
			foreach (var s in states)
			{
				if (!s.enabled)
					continue;
				s.time += dt * s.speed;
				if (s.time >= s.length || s.time < 0f)
					Rewind(s);
			}
		}
	}

	public class ParticleSystem : Component
	{
		float playedAt = float.NegativeInfinity;

		public bool enableEmission = true;

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			playedAt = Time.time;
			if (withChildren)
				foreach (var ps in gameObject.GetComponentsInChildren<ParticleSystem>())
					if (ps != this)
						ps.Play(false);
		}

		public bool IsAlive(bool withChildren)
		{
			// The system counts as alive for one second after Play, whatever was emitted. Unity
			// checks for live particles.
			if (Time.time - playedAt < 1f)
				return true;
			if (withChildren)
				foreach (var ps in gameObject.GetComponentsInChildren<ParticleSystem>())
					if (ps != this && ps.IsAlive(false))
						return true;
			return false;
		}
	}

	public class Rigidbody : Component
	{
	}

	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("AndroidJavaObject " + className + " created (no Java VM)");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "." + methodName + " called (no Java VM)");
			return default(T);
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect)
		{
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
		}
	}
}
