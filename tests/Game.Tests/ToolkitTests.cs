/*
 * Tests for the toolkit: encrypted player prefs, pooled tweens, smooth and frame animation, the
 * pressable button, the input wrapper, 2D dragging, the HTTP client with its SOAP builder, the
 * caching web loader, a serializable guid and the JSON samples. Each test runs in the fresh world
 * that World builds, drives time with Engine.Run, Step or Frames, and reads results from object
 * state or Engine.Logs. Network tests start a loopback Server whose recorded requests and request
 * count show what really went out, and they wait on callbacks with Until. Tween tests first clear
 * the statics where Animation2D keeps its controller pool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PRIDALIN;
using PRIDALIN.Animation;
using PRIDALIN.Button;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;
using Mode = PRIDALIN.Animation2D.AnimationMode;

namespace Game.Tests
{
	/// <summary>
	/// The button test names Hit as the method to call, so got collects each delivered argument in
	/// order, "7" and then "7s".
	/// </summary>
	public class Rcv : MonoBehaviour
	{
		public string got = "";
		void Hit (object o) { got += o; }
	}

	// A local HTTP server: records "METHOD path content-type body" per request; answers by path.
	sealed class Server : IDisposable
	{
		readonly HttpListener l = new HttpListener ();
		public readonly List<string> Got = new List<string> ();
		public readonly string Url;

		/// <summary>
		/// reply maps a request path to a status code and a body; it runs on the listener's
		/// background task, once for each request.
		/// </summary>
		public Server (Func<string, (int, string)> reply)
		{
			// Port 0 lets the system choose a free port; the TCP listener is stopped right after
			// its port is read so that HttpListener can bind that port.
			var t = new TcpListener (IPAddress.Loopback, 0);
			t.Start ();
			// The prefix ends in "/", as HttpListener needs, and tests append paths such as "get"
			// or "soap" to it.
			Url = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port + "/";
			t.Stop ();
			l.Prefixes.Add (Url);
			l.Start ();
			// Requests are served one at a time; Dispose closes the listener, GetContextAsync then
			// throws, and the catch ends the loop.
			Task.Run (async () => {
				while (l.IsListening) {
					HttpListenerContext c;
					try { c = await l.GetContextAsync (); } catch { return; }
					var q = c.Request;
					// A GET has an empty body and no content type, so its record is "GET /get"
					// followed by two spaces.
					string body = new StreamReader (q.InputStream).ReadToEnd ();
					// Got is read from the test thread while this task appends to it, so every
					// access takes the same lock.
					lock (Got) Got.Add (q.HttpMethod + " " + q.Url.AbsolutePath + " " + q.ContentType + " " + body);
					// reply sees only the path, so query strings and methods don't change the
					// answer.
					var (code, text) = reply (q.Url.AbsolutePath);
					c.Response.StatusCode = code;
					byte[] b = Encoding.UTF8.GetBytes (text);
					c.Response.OutputStream.Write (b, 0, b.Length);
					c.Response.Close ();
				}
			});
		}

		/// <summary>
		/// Tests compare Count before and after a load to show that a cache hit sent no request.
		/// </summary>
		public int Count { get { lock (Got) return Got.Count; } }

		public void Dispose () { l.Close (); }
	}

	/// <summary>
	/// The World base resets the engine before each test and fails it on any logged error left
	/// unchecked.
	/// </summary>
	public class ToolkitTests : World
	{
		// Tweens pool controllers in statics; a new world starts with none, as a new process would.
		static void FreshTweens ()
		{
			// These private static fields are reached by reflection, so renaming them in
			// Animation2D makes GetField return null and this helper throw.
			var f = BindingFlags.NonPublic | BindingFlags.Static;
			// Both fields are lists, cleared in place through IList.
			foreach (string n in new[] { "pool", "activeAnimationsTweens" })
				((System.Collections.IList)typeof(Animation2D).GetField (n, f).GetValue (null)).Clear ();
			// With the flag false, the pool counts as not yet set up.
			typeof(Animation2D).GetField ("tweenControllerPoolInitiated", f).SetValue (null, false);
		}

		/// <summary>
		/// Counts every TweenController in the scene, both idle pooled ones and busy ones, so the
		/// asserts on it measure pool growth.
		/// </summary>
		static int Controllers { get { return UnityEngine.Object.FindObjectsOfType<TweenController> ().Length; } }

		[Fact]
		public void Job25_PlayerPrefsX_TestScriptSavesEncryptedAndReadsBack ()
		{
			Scene (() => Add<Test> ("save"));
			Engine.Step ();
			Assert.True (PlayerPrefs.HasKey ("IntKey"));
			// The stored strings must not contain the plain value or text, so they are kept in
			// encoded form.
			Assert.DoesNotContain ("534", PlayerPrefs.GetString ("IntKey"));
			Assert.DoesNotContain ("In the end", PlayerPrefs.GetString ("StringKey"));
			// The later load still reads the saved values, so prefs outlast this reset.
			Engine.Reset (Engine.DataPath);
			Scene (() => Add<Test> ("load").Fetch = true);
			Engine.Step ();
			Assert.Equal (new[] { "String : In the end", "Int : 534", "Float : 14.678" }, Engine.Logs);
		}

		[Fact]
		public void PlayerPrefsX_TamperAndMissingKeys ()
		{
			PlayerPrefsX.SetInt ("coins", 50);
			int i;
			float f;
			string s;
			Assert.True (PlayerPrefsX.GetInt ("coins", out i) && i == 50);
			// A stored value copied under another key fails to read: GetInt returns false with -1
			// and GetString false with "", so a value only reads back under the key it was saved
			// under.
			PlayerPrefs.SetString ("gems", PlayerPrefs.GetString ("coins"));
			Assert.False (PlayerPrefsX.GetInt ("gems", out i));
			Assert.Equal (-1, i);
			Assert.False (PlayerPrefsX.GetString ("gems", out s));
			Assert.Equal ("", s);
			// Text that is not valid base64 also fails.
			PlayerPrefs.SetString ("speed", "not base64!");
			Assert.False (PlayerPrefsX.GetFloat ("speed", out f));
			// Missing keys are not treated as tampering: they succeed with 0, 0 and "".
			Assert.True (PlayerPrefsX.GetInt ("none", out i) && i == 0);
			Assert.True (PlayerPrefsX.GetFloat ("none", out f) && f == 0);
			Assert.True (PlayerPrefsX.GetString ("none", out s) && s == "");
			// The Test script's load path reports a bad value by logging "Int Tampered".
			PlayerPrefs.SetString ("IntKey", "tampered");
			Scene (() => Add<Test> ("load").Fetch = true);
			Engine.Step ();
			Assert.Contains ("Int Tampered", Engine.Logs);
		}

		[Fact]
		public void Job26_Tweens_MoveAfterDelayAlongCurveAndReturnToPool ()
		{
			FreshTweens ();
			// Caching two controllers ahead of time puts exactly two in the scene.
			Animation2D.CacheAnimation2D (2);
			Assert.Equal (2, Controllers);
			Transform a = Obj ("a").transform;
			// Target (4,0,0), no repeat, 0.5 s delay, 1 s duration: at 0.4 s nothing has moved, at
			// 1.0 s half the duration has passed so x is about 2, and by 1.6 s it is at the
			// target.
			a.DoAnimate (new Vector3 (4, 0, 0), Mode.Position, false, 0.5f, new PRIDALINAnimationCurve (), 1f, Vector3.one);
			Engine.Run (0.4f);
			Assert.Equal (Vector3.zero, a.position);
			Engine.Run (0.6f);
			Assert.Equal (2f, a.position.x, 1);
			Engine.Run (0.6f);
			Assert.Equal (new Vector3 (4, 0, 0), a.position);
			// b is a child of a, so its local position is animated while a moves back to zero.
			Transform b = Obj ("b", a).transform;
			a.DoAnimate (Vector3.zero, Mode.Position, false, 0, new PRIDALINAnimationCurve (), 1f, Vector3.one);
			b.DoAnimate (new Vector3 (0, 2, 0), Mode.LocalPosition, false, 0, new PRIDALINAnimationCurve (), 1f, Vector3.one);
			// The count stays 2: the finished tween handed its controller back, and the two new
			// tweens use the two pooled ones.
			Assert.Equal (2, Controllers);
			Engine.Run (1.1f);
			Assert.Equal (Vector3.zero, a.position);
			Assert.Equal (new Vector3 (0, 2, 0), b.localPosition);
		}

		[Fact]
		public void Tweens_RepeatEulerStopAndCurves ()
		{
			FreshTweens ();
			Transform s = Obj ("s").transform, r = Obj ("r").transform, c = Obj ("c").transform;
			// A repeating 0.5 s scale tween goes 1 to 2 by 0.5 s, back to 1 by 1.0 s and up to 2
			// again by 1.5 s, which the asserts at 0.49, 0.99 and 1.49 s check.
			s.DoAnimate (new Vector3 (2, 2, 2), Mode.LocalScale, true, 0, new PRIDALINAnimationCurve (), 0.5f, Vector3.one);
			// From 350 to 10 degrees: at 0.52 s y is near 0 or 360, so the turn takes the short 20
			// degree path across 0.
			r.eulerAngles = new Vector3 (0, 350, 0);
			r.DoAnimate (new Vector3 (0, 10, 0), Mode.EulerAngles, false, 0, new PRIDALINAnimationCurve (), 1f, Vector3.one);
			var curve = new PRIDALINAnimationCurve (new AnimationCurve (new Keyframe (0, 3), new Keyframe (2, 9)));
			c.DoAnimate (new Vector3 (4, 0, 0), Mode.Position, false, 0, curve, 1f, new Vector3 (1, 0, 0));
			// With no cached pool, three tweens running together give three controllers.
			Assert.Equal (3, Controllers);
			Engine.Run (0.49f);
			Assert.Equal (2f, s.localScale.x, 1);
			Engine.Run (0.03f);
			Assert.Equal (2f, c.position.x, 1);
			Assert.True (r.eulerAngles.y < 1 || r.eulerAngles.y > 359);
			Engine.Run (0.47f);
			Assert.Equal (1f, s.localScale.x, 1);
			Engine.Run (0.5f);
			Assert.Equal (2f, s.localScale.x, 1);
			Assert.Equal (10f, r.eulerAngles.y, 3);
			Assert.Equal (new Vector3 (4, 0, 0), c.position);
			// After the stop, the scale stays where it was even as time passes.
			s.StopAndRemoveAllAnimations ();
			Vector3 held = s.localScale;
			Engine.Run (0.3f);
			Assert.Equal (held, s.localScale);
			// The count stays 3, so d reuses a controller from a stopped or finished tween instead
			// of adding one.
			Obj ("d").transform.DoAnimate (Vector3.one, Mode.Position, false, 0, new PRIDALINAnimationCurve (), 1f, Vector3.one);
			Assert.Equal (3, Controllers);
			// With factor 2, the keys with values 0, 0.5 and 1 come back as 0, 1 and 1.
			var keys = r.gameObject.AddComponent<TweenController> ().SpeedCurve (new AnimationCurve (new Keyframe (0, 0), new Keyframe (0.5f, 0.5f), new Keyframe (1, 1)), 2).keys;
			Assert.Equal (new[] { 0f, 1f, 1f }, keys.Select (k => k.value));
		}

		[Fact]
		public void Tweens_RepeatOnControllerStoppedOnItsWayBack_TurnsAtTo ()
		{
			FreshTweens ();
			Transform t = Obj ("t").transform;
			// Each pass stops a repeating tween 0.25 s into its way back; the second pass runs on
			// the controller the first one left, and the scale below 1.9 shows that tween too
			// reached 2 and turned back.
			for (int i = 0; i < 2; i++) {
				t.DoAnimate (new Vector3 (2, 2, 2), Mode.LocalScale, true, 0, new PRIDALINAnimationCurve (), 0.5f, Vector3.one);
				Engine.Run (0.75f);
				Assert.True (t.localScale.x < 1.9f, t.localScale.ToString ());
				t.StopAndRemoveAllAnimations ();
			}
			// One controller for both passes shows that the stopped one returned to the pool.
			Assert.Equal (1, Controllers);
		}

		[Fact]
		public void Job27_SmoothAnimation_LerpsFromToAfterDelay ()
		{
			Transform t = Obj ("t").transform;
			// t is placed at the from position at once and stays there through the 0.5 s delay; by
			// 3.65 s it has reached the to position.
			PRIDALINSmoothAnimation.Instance.Animate (t, new Vector3 (1, 0, 0), new Vector3 (5, 2, 0), 5, 0.5f);
			Assert.Equal (new Vector3 (1, 0, 0), t.localPosition);
			Engine.Run (0.45f);
			Assert.Equal (new Vector3 (1, 0, 0), t.localPosition);
			Engine.Run (0.2f);
			Assert.InRange (t.localPosition.x, 1.5f, 4.5f);
			Engine.Run (3);
			Assert.Equal (new Vector3 (5, 2, 0), t.localPosition);
		}

		/// <summary>
		/// Builds the cube inside Scene with its own new material, so the texture asserts read only
		/// this animation's material.
		/// </summary>
		static FramesAnimation Frames (Texture2D[] tex, bool loop, float speed)
		{
			FramesAnimation fa = null;
			Scene (() => {
				GameObject go = GameObject.CreatePrimitive (PrimitiveType.Cube);
				go.GetComponent<Renderer> ().sharedMaterial = new Material (Shader.Find ("Diffuse"));
				fa = go.AddComponent<FramesAnimation> ();
				fa.textureArray = tex;
				fa.rendererDelegate = go.GetComponent<Renderer> ();
				fa.doLoopAnimation = loop;
				fa.SpeedMultiplier = speed;
			});
			return fa;
		}

		/// <summary>
		/// n distinct textures, widths 1 to n; the asserts compare them by identity.
		/// </summary>
		static Texture2D[] Textures (int n) { return Enumerable.Range (0, n).Select (i => new Texture2D (i + 1, 1)).ToArray (); }

		[Fact]
		public void Job28_FramesAnimation_StartPauseResumeStopLoop ()
		{
			var tex = Textures (3);
			// 1/24 s a step at speed 1: 0.25 s at 1/6.
			FramesAnimation fa = Frames (tex, true, 1f / 6);
			Material m = fa.rendererDelegate.sharedMaterial;
			fa.StartAnimation ();
			Assert.Same (tex [0], m.mainTexture);
			Engine.Run (0.6f);
			Assert.Same (tex [1], m.mainTexture);
			Engine.Run (0.25f);
			Assert.Same (tex [2], m.mainTexture);
			Engine.Run (0.25f);
			// Looping wraps from the last frame back to the first.
			Assert.Same (tex [0], m.mainTexture);
			fa.PauseAnimation ();
			Assert.Equal (FramesAnimation.AnimationState.PAUSED, fa.currentAnimationState);
			// While paused, a whole second passes with no frame change.
			Engine.Run (1);
			Assert.Same (tex [0], m.mainTexture);
			fa.ResumeAnimation ();
			Engine.Run (0.3f);
			Assert.Same (tex [1], m.mainTexture);
			fa.StopAnimation ();
			Engine.Run (1);
			Assert.Same (tex [1], m.mainTexture);
			// Starting after a stop shows frame 0 at once.
			fa.StartAnimation ();
			Assert.Same (tex [0], m.mainTexture);
		}

		[Fact]
		public void FramesAnimation_PauseResumeTimingOneShotAndOwnMaterial ()
		{
			var tex = Textures (2);
			FramesAnimation fa = Frames (tex, false, 0.25f);
			Material shared = fa.rendererDelegate.sharedMaterial;
			fa.StartAnimation ();
			// After a pause and resume in the same frame, the asserts expect the first texture 0.1
			// s later and the second by 0.22 s.
			Engine.Run (0.3f);
			fa.PauseAnimation ();
			fa.ResumeAnimation ();
			Engine.Run (0.1f);
			Assert.Same (tex [0], shared.mainTexture);
			Engine.Run (0.12f);
			Assert.Same (tex [1], shared.mainTexture);
			// Without looping the animation holds the last frame, yet its state still reads
			// PLAYING.
			Engine.Run (2);
			Assert.Same (tex [1], shared.mainTexture);
			Assert.Equal (FramesAnimation.AnimationState.PLAYING, fa.currentAnimationState);
			fa.ResumeAnimation ();
			fa.StartAnimation ();
			Engine.Run (1);
			Assert.Same (tex [1], shared.mainTexture);
			fa.StopAnimation ();
			// With the shared material off, frames go to renderer.material; Unity gives that
			// renderer its own copy, so sharedMaterial differs afterwards while the old shared
			// material still holds the texture set earlier.
			fa.useSharedMaterial = false;
			fa.StartAnimation ();
			Engine.Run (0.6f);
			Assert.Same (tex [1], fa.rendererDelegate.material.mainTexture);
			Assert.Same (tex [1], shared.mainTexture);
			Assert.NotSame (shared, fa.rendererDelegate.sharedMaterial);
		}

		/// <summary>
		/// A main camera is needed so presses on the cube can hit it; the button scales to 1.2
		/// while pressed and waits 0.1 s before firing.
		/// </summary>
		static PRIDALINButton PButton (PRIDALINButton.TriggerOn on)
		{
			MainCamera ();
			PRIDALINButton b = null;
			Scene (() => {
				b = Button ("b", Vector3.zero).AddComponent<PRIDALINButton> ();
				b.targetScale = 1.2f;
				b.EventDelay = 0.1f;
				b.triggerOn = on;
			});
			return b;
		}

		[Fact]
		public void Job29_PRIDALINButton_ScalesWhilePressedAndFiresAfterDelay ()
		{
			PRIDALINButton b = PButton (PRIDALINButton.TriggerOn.Click);
			int fired = 0;
			b.SetAction (() => fired++);
			Engine.PointerDown (b.gameObject);
			Engine.Frames (3);
			// Three frames after the press the scale is above 1.1, so it grows toward 1.2 over
			// frames.
			Assert.True (b.transform.localScale.x > 1.1f);
			Engine.PointerUp ();
			// The action waits out the 0.1 s event delay after release, then runs once, and the
			// scale returns to one.
			Assert.Equal (0, fired);
			Engine.Run (0.2f);
			Assert.Equal (1, fired);
			Assert.Equal (Vector3.one, b.transform.localScale);
		}

		[Fact]
		public void PRIDALINButton_DownVsClickMessagesAndDisabledInput ()
		{
			PRIDALINButton b = PButton (PRIDALINButton.TriggerOn.Down);
			Rcv r = b.gameObject.AddComponent<Rcv> ();
			// With a target object and method name set, Hit gets the int argument 7.
			b.reference = r;
			b.method = "Hit";
			b.actionIntArg = 7;
			Engine.PointerDown (b.gameObject);
			Engine.Run (0.2f);
			Assert.Equal ("7", r.got);
			Engine.PointerUp ();
			Engine.Run (0.2f);
			// With a Down trigger, a release doesn't fire a second time.
			Assert.Equal ("7", r.got);
			b.triggerOn = PRIDALINButton.TriggerOn.Click;
			b.argType = PRIDALINButton.ARGTYPE.String;
			b.actionStrArg = "s";
			Engine.PointerDown (b.gameObject);
			// Moving 5 px before release cancels the click: nothing fires and the scale goes back
			// to one.
			Engine.PointerMove (new Vector2 (5, 5));
			Engine.PointerUp ();
			Engine.Run (0.2f);
			Assert.Equal ("7", r.got);
			Assert.Equal (Vector3.one, b.transform.localScale);
			Engine.Tap (b.gameObject);
			Engine.Run (0.2f);
			Assert.Equal ("7s", r.got);
			// The next tap adds only "+s", so the delegate set here takes the place of the Hit
			// message.
			b.SetAction ((string x) => r.got += "+" + x);
			// With input off, a press neither scales nor fires; the finally turns input back on
			// even if an assert fails.
			InputX.enabled = false;
			try {
				Engine.PointerDown (b.gameObject);
				Engine.Frames (3);
				Assert.Equal (Vector3.one, b.transform.localScale);
				Engine.PointerUp ();
				Engine.Run (0.2f);
				Assert.Equal ("7s", r.got);
			} finally {
				InputX.enabled = true;
			}
			Engine.Tap (b.gameObject);
			Engine.Run (0.2f);
			Assert.Equal ("7s+s", r.got);
		}

		[Fact]
		public void Job30_InputX_DisabledSimulatedMouseAndNormalising ()
		{
			Engine.KeyDown (KeyCode.A);
			Engine.PointerDown (new Vector2 (100, 50));
			Assert.True (InputX.GetKey (KeyCode.A) && InputX.GetMouseButton (0));
			Assert.Equal (new Vector2 (100, 50), InputX.mousePosition);
			try {
				InputX.enabled = false;
				Assert.False (InputX.GetKey (KeyCode.A) || InputX.GetMouseButton (0));
				Assert.Equal (0, InputX.touchCount);
				Assert.Null (InputX.touches);
				InputX.enabled = true;
				// With simulation on, the real pointer press from earlier is no longer reported.
				InputX.simulationEnabled = true;
				Assert.False (InputX.GetMouseButton (0));
				// As in a new process, where nothing has touched InputX yet: a hold, then a press.
				foreach (string n in new[] { "instance", "MousePointerObj", "MousePointer", "pointerCamera", "_isMouse", "_isMouseDown", "_isMouseUp" })
					typeof(InputX).GetField (n, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
				// Hold and press are tried on cleared state: a hold works with no press before it,
				// and a press also counts as held.
				InputX.SimulateGetMouseButton (0, new Vector2 (640, 360));
				Assert.True (InputX.GetMouseButton (0));
				typeof(InputX).GetField ("_isMouseDown", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
				InputX.SimulateGetMouseButtonDown (0, new Vector2 (640, 360));
				Assert.True (InputX.GetMouseButtonDown (0) && InputX.GetMouseButton (0));
				var tex = new Texture2D (4, 4);
				// The pointer texture is shown on a renderer, found below by its material's
				// texture.
				InputX.SetMousePointerTexture2D (tex);
				Assert.Equal (new Vector2 (640, 360), InputX.mousePosition);
				GameObject pointer = UnityEngine.Object.FindObjectsOfType<Renderer> ().Single (x => x.sharedMaterial != null && x.sharedMaterial.mainTexture == tex).gameObject;
				float x0 = pointer.transform.position.x;
				Engine.Frames (3);
				// Button down lasts only until the next frames.
				Assert.False (InputX.GetMouseButtonDown (0));
				InputX.SimulateGetMouseButton (0, new Vector2 (712, 360));
				// A move of 72 px to the right moves the pointer object by one world unit.
				Assert.Equal (1f, pointer.transform.position.x - x0, 3);
				InputX.SimulateGetMouseButtonUp (0, new Vector2 (712, 360));
				Assert.True (InputX.GetMouseButtonUp (0));
				// Release hides the pointer object; a few frames later neither up nor held is
				// reported.
				Assert.False (pointer.activeSelf);
				Engine.Frames (3);
				Assert.False (InputX.GetMouseButtonUp (0) || InputX.GetMouseButton (0));
			} finally {
				// Restores both switches so later tests see the real input.
				InputX.enabled = true;
				InputX.simulationEnabled = false;
			}
			// On an 800 by 600 screen, (400,150) normalises to (0.5,0.25) and back.
			Engine.SetScreen (800, 600);
			Assert.Equal (new Vector2 (0.5f, 0.25f), new Vector2 (400, 150).ScreenNormalized ());
			Assert.Equal (new Vector2 (400, 150), new Vector2 (0.5f, 0.25f).FromScreenNormalized ());
		}

		[Fact]
		public void Job31_Drag2D_DragsRegisteredObjectsWithCallbacks ()
		{
			Camera cam = MainCamera ();
			cam.orthographic = true;
			GameObject a = null, c = null;
			Scene (() => {
				a = Button ("A", Vector3.zero);
				c = Button ("C", new Vector3 (-3, 0, 0));
				var t = Add<PRIDALINDrag2DTest> ("drag");
				t.fromCamera = cam;
				// Only A is registered; C is not, so pressing C starts no drag.
				t.draggables = new[] { a };
			});
			var d = PRIDALINDrag2D.Instance;
			Engine.PointerDown (a);
			Assert.True (d.isDragging);
			Assert.Contains ("DragStarted : A", Engine.Logs);
			Engine.Run (1);
			// After a second of dragging, the asserts expect A at (2,2).
			Assert.Equal ((Vector2)new Vector3 (2, 2), (Vector2)a.transform.position);
			Vector2 p = cam.WorldToScreenPoint (new Vector3 (1, 0, 0));
			// The pointer moves one world unit to the right, giving direction right and delta 1.
			Engine.PointerMove (p);
			Assert.Equal (Vector3.right, d.dragDirection);
			Assert.Equal (1f, d.dragDelta, 3);
			Engine.Run (1);
			Assert.Contains (Engine.Logs, l => l.StartsWith ("PRIDALINDrag2D.Instance.dragDelta : 0.99"));
			// A keeps its offset and follows the pointer: (2,2) plus (1,0) gives (3,2).
			Assert.Equal ((Vector2)new Vector3 (3, 2), (Vector2)a.transform.position);
			Engine.PointerUp ();
			Assert.False (d.isDragging);
			Assert.Contains ("DragEnded : A", Engine.Logs);
			Engine.PointerDown (c);
			Assert.False (d.isDragging);
			Engine.PointerUp ();
			var conf = d.dragConfig;
			// With smooth lerp off, the dragged object jumps to its place in the same move.
			conf.smoothLerp = false;
			d.SetConfig (conf);
			d.SetAsCurrentlyDragged (c, true);
			Assert.Contains ("DragStarted : C", Engine.Logs);
			Engine.PointerMove (p);
			Assert.Equal ((Vector2)new Vector3 (3, 2), (Vector2)c.transform.position);
			d.ForceRemoveDragged ();
			Assert.False (d.isDragging);
			Assert.Contains ("DragEnded : C", Engine.Logs);
			// After being set as dragged and then removed, C starts a drag when pressed, which it
			// didn't before.
			Engine.PointerDown (c);
			Assert.True (d.isDragging);
		}

		[Fact]
		public void Job32_HttpClient_GetAndSoapPost ()
		{
			// "/bad" answers 500; every other path answers a small XML reply.
			using (var srv = new Server (p => p == "/bad" ? (500, "no") : (200, "<r><GetScoreResult>42</GetScoreResult></r>"))) {
				var results = new List<string> ();
				new PRIDALINHttpClient (srv.Url + "get").GetResponse ((w, ok) => results.Add (ok + " " + w.text));
				var soap = new PRIDALINHttpClient (srv.Url + "soap");
				var req = new PRIDALINRequestBuilder (PRIDALINRequestBuilder.Format.XML, "GetScore");
				req.AddData ("id", "7");
				// Sending data turns the request into a POST with content type text/xml.
				soap.SendData (req.EncodeToBytes ());
				soap.GetResponse ((w, ok) => results.Add (ok + " " + PRIDALINRequestBuilder.GetXMLResult (w.text, "GetScoreResult")));
				var bad = new PRIDALINHttpClient (srv.Url + "bad");
				bad.SendData ("x");
				bad.GetResponse ((w, ok) => results.Add (ok + " " + w.error));
				Until (() => results.Count == 3);
				Assert.Contains ("True <r><GetScoreResult>42</GetScoreResult></r>", results);
				Assert.Contains ("True 42", results);
				// On failure the callback gets false and the status line as its error.
				Assert.Contains ("False 500 Internal Server Error", results);
				// A client given no data sends a GET with empty content type and body.
				Assert.Contains ("GET /get  ", srv.Got);
				Assert.Contains ("POST /soap text/xml " + Encoding.UTF8.GetString (req.EncodeToBytes ()), srv.Got);
			}
		}

		[Fact]
		public void Soap_EnvelopeAndMissingTag ()
		{
			var req = new PRIDALINRequestBuilder (PRIDALINRequestBuilder.Format.XML, "Add");
			req.AddData ("a", "1");
			req.AddData ("b", "2");
			string xml = Encoding.UTF8.GetString (req.EncodeToBytes ());
			Assert.StartsWith ("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<soap:Envelope ", xml);
			Assert.EndsWith ("<soap:Body>\n<Add xmlns=\"http://tempuri.org/\">\n<a>1</a>\n<b>2</b>\n</Add>\n</soap:Body>\n</soap:Envelope>", xml);
			// GetXMLResult returns the text between a tag's open and close; a missing tag, an
			// unclosed tag and a close before the open all give "".
			Assert.Equal ("2", PRIDALINRequestBuilder.GetXMLResult (xml, "b"));
			Assert.Equal ("", PRIDALINRequestBuilder.GetXMLResult (xml, "c"));
			Assert.Equal ("", PRIDALINRequestBuilder.GetXMLResult ("<c>open", "c"));
			Assert.Equal ("", PRIDALINRequestBuilder.GetXMLResult ("</c><c>", "c"));
			var results = new List<bool> ();
			// The test expects no server on port 1, so the callback reports false.
			new PRIDALINHttpClient ("http://127.0.0.1:1/").GetResponse ((w, ok) => results.Add (ok));
			Until (() => results.Count == 1);
			Assert.False (results [0]);
		}

		[Fact]
		public void Job33_AISWWW_DownloadsCachesAndAnswersFromCache ()
		{
			using (var srv = new Server (p => (200, "data" + p))) {
				string url = srv.Url + "file";
				AISWWW w = Fetch (url);
				Assert.Equal ("data/file", w.text);
				Assert.Null (w.error);
				// The cache file is named by the URL's hash code, an underscore and the version,
				// here "_1".
				Assert.Equal ("data/file", File.ReadAllText (Path.Combine (AISWWW.GetPathOfCache (), url.GetHashCode () + "_1")));
				var hit = new AISWWW (url);
				bool done = false;
				hit.Load (() => done = true);
				// A cache hit calls back before Load returns, and Count still 1 shows no second
				// request.
				Assert.True (done);
				Assert.Equal ("data/file", hit.text);
				Assert.Equal (1, srv.Count);
			}
		}

		/// <summary>
		/// Version defaults to "1"; Until steps frames until the callback runs.
		/// </summary>
		static AISWWW Fetch (string url, string version = "1")
		{
			return Fetch (new AISWWW (url, version));
		}

		static AISWWW Fetch (AISWWW w)
		{
			bool done = false;
			w.Load (() => done = true);
			Until (() => done);
			return w;
		}

		[Fact]
		public void AISWWW_NewVersionAndFailureAreNotCacheHits ()
		{
			int n = 0;
			// Every answered request that isn't "/missing" gets the next number, so the text shows
			// which request served it.
			using (var srv = new Server (p => p == "/missing" ? (404, "gone") : (200, "v" + Interlocked.Increment (ref n)))) {
				string url = srv.Url + "f", bad = srv.Url + "missing";
				Assert.Equal ("v1", Fetch (url).text);
				Assert.Equal ("v2", Fetch (url, "2").text);
				// Version 2 downloads anew, and version 1 again is served from cache, leaving one
				// file per version.
				Assert.Equal ("v1", Fetch (url).text);
				Assert.Equal (2, Directory.GetFiles (AISWWW.GetPathOfCache (), url.GetHashCode () + "_*").Length);
				for (int i = 1; i <= 2; i++) {
					AISWWW w = Fetch (bad);
					Assert.Equal ("404 Not Found", w.error);
					Assert.Null (w.text);
					// Each failed fetch reaches the server again, and no cache file is written for
					// it.
					Assert.Equal (2 + i, srv.Count);
				}
				Assert.Empty (Directory.GetFiles (AISWWW.GetPathOfCache (), bad.GetHashCode () + "_*"));
				// Headers with no data make a GET; POSTs to one URL are cached by their data.
				Assert.Equal ("v3", Fetch (new AISWWW (srv.Url + "h", (byte[])null, new Dictionary<string, string> { { "X-Game", "1" } })).text);
				Assert.StartsWith ("GET /h", srv.Got.Last ());
				string post = srv.Url + "p";
				Assert.Equal ("v4", Fetch (new AISWWW (post, new byte[] { 1 }, null)).text);
				Assert.Equal ("v5", Fetch (new AISWWW (post, new byte[] { 2 }, null)).text);
				// The repeat of data {1} returns v4 with no request, since POSTs to one URL are
				// cached by their data.
				Assert.Equal ("v4", Fetch (new AISWWW (post, new byte[] { 1 }, null)).text);
			}
		}

		[Fact]
		public void Job36_SerializableGuid_StringEqualityAndHash ()
		{
			Guid g = Guid.NewGuid ();
			// Built from the Guid and from its string, the two values are equal and hash alike.
			var a = new SerializableGuid (g);
			var b = new SerializableGuid (g.ToString ());
			Assert.Equal (g.ToString (), a.ToString ());
			Assert.Equal ("00000000-0000-0000-0000-000000000000", new SerializableGuid ().GetString ());
			Assert.True (a.Equals (b));
			Assert.Equal (a.GetHashCode (), b.GetHashCode ());
			// List.Contains uses Equals, so b is found through the equal a.
			Assert.Contains (b, new List<SerializableGuid> { SerializableGuid.NewGuid (), a });
			Assert.False (a.Equals (SerializableGuid.NewGuid ()));
			Assert.False (a.Equals (null));
			// A raw Guid and null are not equal to a SerializableGuid.
			Assert.False (a.Equals (g));
		}

		[Fact]
		public void Job37_JsonSamples_LogRoundTrips ()
		{
			new JNSimpleObjectSample ().Sample ();
			new JNBsonSample ().Sample ();
			// The samples log in order; the second log is base64, and the decoded BSON bytes hold
			// the string "Simple Object" as UTF-8.
			Assert.Equal ("4", Engine.Logs [0]);
			Assert.Contains ("Simple Object", Encoding.UTF8.GetString (Convert.FromBase64String (Engine.Logs [1])));
			Assert.Equal ("Simple Object", Engine.Logs [2]);
		}
	}
}
