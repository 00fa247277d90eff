// The game's build order as Unity would load it: 0 "First", 1 "#1SplashScreen" (home),
// 2 "#2LevelSelection", 3 "PlayArea"; and the small builders that the scenes share. Every object
// is kept by name in All (a later scene's object takes over its name), and the screens and popups
// that `show` reports are listed in Screens.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static readonly Dictionary<string, GameObject> All = new Dictionary<string, GameObject> ();
	public static readonly List<GameObject> Screens = new List<GameObject> ();

	public static void Register ()
	{
		All.Clear ();
		Screens.Clear ();
		Engine.RegisterScene ("First", First.Build);
		Engine.RegisterScene ("#1SplashScreen", Home.Build);
		Engine.RegisterScene ("#2LevelSelection", LevelSelection.Build);
		Engine.RegisterScene ("PlayArea", PlayArea.Build);
	}

	public static GameObject Get (string name)
	{
		return All [name];
	}

	public static GameObject O (string name, GameObject parent, float x, float y, float z, bool cube = false, bool active = true)
	{
		GameObject go = cube ? GameObject.CreatePrimitive (PrimitiveType.Cube) : new GameObject ();
		go.name = name;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		go.SetActive (active);
		All [name] = go;
		return go;
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	// An object with a blank placeholder material of its own, as a picture or a fader would have.
	public static Renderer Plate (string name, GameObject parent, float x, float y, float z, bool cube = false)
	{
		GameObject go = O (name, parent, x, y, z, cube);
		Renderer r = go.GetComponent<Renderer> () ?? go.AddComponent<Renderer> ();
		r.sharedMaterial = new Material (Shader.Find ("Transparent/Diffuse"));
		return r;
	}

	// The camera of a screen that faces +z from z = -10, as the home and level-selection scenes have;
	// the ads manager lifts its view above the banner.
	public static Camera MainCamera ()
	{
		GameObject go = O ("Main Camera", null, 0, 0, -10);
		go.tag = "MainCamera";
		go.AddComponent<PRIDALIN.Ads.ViewportChangeTarget> ();
		return go.AddComponent<Camera> ();
	}

	public static TextMesh Label (string name, GameObject parent, float x, float y, float z, string text = "")
	{
		TextMesh t = O (name, parent, x, y, z).AddComponent<TextMesh> ();
		t.text = text;
		return t;
	}

	// A button on a screen facing the camera: a cube with the press effect.
	public static GameObject Button (string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = O (name, parent, x, y, z, true);
		go.AddComponent<ClickAnimation> ();
		return go;
	}
}
