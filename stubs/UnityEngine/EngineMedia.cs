// Part of the stand-in for the Unity engine (not Unity's code): the host's side of the media
// placeholders (clips played, animation clock, PlayerPrefs reload on reset).
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		public static readonly List<AudioClip> ClipsPlayed = new List<AudioClip>();

		internal static readonly List<Animation> Animations = new List<Animation>();

		static partial void ResetMedia()
		{
			ClipsPlayed.Clear();
			Animations.Clear();
			AudioListener.volume = 1f;
			PlayerPrefs.Drop();
		}

		static partial void TickMedia(float dt)
		{
			Animations.RemoveAll(a => a == null);
			foreach (var a in Animations)
				if (a.isActiveAndEnabled)
					a.Advance(dt);
		}
	}
}
