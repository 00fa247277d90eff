/*
 * Exercises small game behaviours in the simulated engine: repositioning per aspect, singletons,
 * fades and blinks, effect helpers, touch and drag scripts, and debug scripts. Each test builds
 * its objects in a Scene callback with World's Obj, Add and Button helpers, then advances with
 * Step, Run or Frames, or with input calls such as Key, Touches and pointer events. Checks read
 * transforms, material colours, logs and PlayerPrefs. Time adds up within a test, so each
 * assertion depends on all the Run calls before it, and moving or removing a step changes the
 * expected values.
 */
using System.Linq;
using PRIDALIN;
using PRIDALIN.Ads;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BehaviourTests : World
	{
		/// <summary>
		/// Button gives an object with a Renderer and a Collider, which the fade and touch checks
		/// use.
		/// </summary>
		static T Cube<T> (string name, Vector3 pos) where T : Component
		{
			return Button (name, pos).AddComponent<T> ();
		}

		/// <summary>
		/// Fades are read from the shared material's colour, so objects sharing a material would
		/// see each other's alpha.
		/// </summary>
		static float Alpha (Component c)
		{
			return c.GetComponent<Renderer> ().sharedMaterial.color.a;
		}

		static Touch T (TouchPhase phase, Vector2 pos, Vector2 delta = default(Vector2))
		{
			return new Touch { phase = phase, position = pos, deltaPosition = delta };
		}

		/// <summary>
		/// Uses a distance tolerance rather than exact equality, because positions come out of
		/// float transform math.
		/// </summary>
		static void Near (Vector3 want, Vector3 got, float tol = 0.02f)
		{
			Assert.True (Vector3.Distance (want, got) < tol, want + " vs " + got);
		}

		[Fact]
		public void Job35_ChildrensCentre_RepositionPerAspect_SingletonFindOrCreate ()
		{
			MainCamera ();
			GameObject group = null;
			PRIDALIN_Reposition wide = null, tall = null;
			PRIDALINBannerAd inScene = null;
			Scene (() => {
				group = Obj ("Group");
				Obj ("A", group.transform).transform.position = new Vector3 (2, 0, 0);
				var b = Obj ("B", group.transform);
				Obj ("B1", b.transform).transform.position = new Vector3 (4, 4, 0);
				Obj ("B2", b.transform).transform.position = new Vector3 (0, 0, 0);
				var frame = Obj ("Frame");
				frame.transform.position = new Vector3 (10, 0, 0);
				wide = Add<PRIDALIN_Reposition> ("Wide", frame.transform);
				wide.transform.position = new Vector3 (11, 0, 0);
				wide.centerOfViewTransform = Obj ("Center").transform;
				wide.centerOfViewTransform.position = frame.transform.position;
				inScene = Add<PRIDALINBannerAd> ("Banner");
			});
			Engine.Step ();
			// Wide is 1 unit right of the centre at x=10 and ends 1.3333 right on the default
			// screen; Tall in the same place ends 0.75 right, and scale 0.75, on 720x1280.
			Assert.Equal (11.3333f, wide.transform.position.x, 3);
			Assert.Equal (Vector3.one, wide.transform.localScale);
			// Expected centre (2, 1, 0) for children A(2,0,0) and B, whose own children sit at
			// (4,4,0) and the origin.
			Near (new Vector3 (2, 1, 0), group.transform.GetCenterPositionOfAllChild ());
			// After centring, the group sits at that point while B1 keeps its world position
			// (4,4,0).
			group.transform.CenterOnChildren ();
			Near (new Vector3 (2, 1, 0), group.transform.position);
			Near (new Vector3 (4, 4, 0), group.transform.GetChild (1).GetChild (0).position);
			// The banner singleton returns the instance already in the scene.
			Assert.Same (inScene, PRIDALINBannerAd.Instance);
			// No interstitial exists, so one is created with the type's full name plus
			// "_Instance", and later calls return the same object.
			PRIDALINInterstitialAd made = PRIDALINInterstitialAd.Instance;
			Assert.Equal ("PRIDALIN.Ads.PRIDALINInterstitialAd_Instance", made.name);
			Assert.Same (made, PRIDALINInterstitialAd.Instance);
			// The screen is changed before the next scene, so Tall's Start sees the portrait size.
			Engine.SetScreen (720, 1280);
			Scene (() => {
				tall = Add<PRIDALIN_Reposition> ("Tall");
				tall.transform.position = new Vector3 (11, 0, 0);
				tall.centerOfViewTransform = GameObject.Find ("Center").transform;
			});
			Engine.Step ();
			Assert.Equal (10.75f, tall.transform.position.x, 3);
			Assert.Equal (0.75f, tall.transform.localScale.x, 3);
		}

		[Fact]
		public void Job38_FadesAndBlinks ()
		{
			SplashScreenFade splash = null;
			LevelSelectionFader level = null;
			PlayAreaFader play = null;
			f2 keyFade = null;
			fader coFade = null;
			LevelTextBlinking blink = null;
			ByPass by = null;
			Scene (() => {
				splash = Cube<SplashScreenFade> ("Splash", Vector3.zero);
				level = Cube<LevelSelectionFader> ("LevelFade", Vector3.zero);
				play = Cube<PlayAreaFader> ("PlayFade", Vector3.zero);
				keyFade = Cube<f2> ("f2", Vector3.zero);
				coFade = Cube<fader> ("fader", Vector3.zero);
				coFade.TimeToFade = 2;
				blink = Cube<LevelTextBlinking> ("Blink", Vector3.zero);
				by = Cube<ByPass> ("ByPass", Vector3.zero);
			});
			Engine.Step ();
			// After the first frame both blinkers show half grey; the blinker turns white at 0.5 s
			// and is grey again at 1 s.
			Assert.Equal (new Color (0.5f, 0.5f, 0.5f, 1), blink.GetComponent<Renderer> ().sharedMaterial.color);
			Assert.Equal (new Color (0.5f, 0.5f, 0.5f, 1), by.GetComponent<Renderer> ().sharedMaterial.color);
			Engine.Run (0.5f);
			Assert.Equal (Color.white, blink.GetComponent<Renderer> ().sharedMaterial.color);
			Engine.Run (0.5f);
			Assert.Equal (0.5f, blink.GetComponent<Renderer> ().sharedMaterial.color.r);
			// Time is now 1 s, and the play-area fader is expected at 0.75 alpha, then 0.25 at 2
			// s.
			Assert.Equal (0.75f, Alpha (play), 0.02f);
			Engine.Run (1f);
			Assert.Equal (0.5f, Alpha (splash), 0.02f);
			Assert.Equal (0.5f, Alpha (level), 0.02f);
			Assert.Equal (0.25f, Alpha (play), 0.02f);
			// FIn turns both faders back toward full alpha, which they reach within 1.1 s; 0.4 s
			// later all three faders' objects are inactive.
			splash.SendMessage ("FIn");
			level.SendMessage ("FIn");
			Engine.Run (1.1f);
			Assert.True (Alpha (splash) >= 1 && Alpha (level) >= 1);
			Engine.Run (0.4f);
			Assert.False (splash.gameObject.activeSelf || level.gameObject.activeSelf || play.gameObject.activeSelf);
			// Key A drops the coroutine fader to near zero at once, and it climbs back over its 2
			// s TimeToFade; f2 fades out over about 2 s.
			Engine.Key (KeyCode.A);
			Assert.True (Alpha (coFade) < 0.01f);
			Engine.Run (2.1f);
			Assert.True (Alpha (keyFade) <= 0 && !keyFade.isFadingOut);
			Assert.True (Alpha (coFade) > 0.95f && Alpha (coFade) < 1);
			Engine.Key (KeyCode.S);
			Assert.True (Alpha (coFade) > 0.99f);
			Engine.Run (2.1f);
			Assert.True (Alpha (keyFade) >= 1 && !keyFade.isFadingIn);
			// Reversing f2 half-way: 0.5 s of fading out, then S, leaves alpha above 0.8 after
			// 0.25 s more.
			Engine.Key (KeyCode.A);
			Engine.Run (0.5f);
			Engine.Key (KeyCode.S);
			Engine.Run (0.25f);
			Assert.True (Alpha (keyFade) > 0.8f);
			Engine.Key (KeyCode.A);
			Engine.Run (2f);
			Assert.True (Alpha (keyFade) <= 0 && !keyFade.isFadingOut);
			by.SendMessage ("ClickAnim");
			// ClickAnim turns the ByPass object white at once; after 65.1 s its green is back at
			// 0.5.
			Assert.Equal (Color.white, by.GetComponent<Renderer> ().sharedMaterial.color);
			Engine.Run (65.1f);
			Assert.Equal (0.5f, by.GetComponent<Renderer> ().sharedMaterial.color.g);
		}

		[Fact]
		public void Job39_EffectHelpers ()
		{
			CFX2_AutoRotate spin = null;
			ParticleSystem live = null, dead = null, kid = null;
			GameObject parent = null, child = null, shadow = null;
			CFX_Demo_RandomDir dir = null;
			CFX_Demo_RotateCamera orbit = null;
			ZombieShadow zs = null;
			Scene (() => {
				spin = Add<CFX2_AutoRotate> ("Spin");
				live = Add<ParticleSystem> ("Live");
				live.gameObject.AddComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;
				live.Play ();
				dead = Add<ParticleSystem> ("Dead");
				dead.gameObject.AddComponent<CFX_AutoDestructShuriken> ();
				parent = Add<CFX_AutodestructWhenNoChildren> ("Parent").gameObject;
				child = Obj ("Child", parent.transform);
				dir = Add<CFX_Demo_RandomDir> ("Dir");
				dir.min = new Vector3 (20, 30, 0);
				dir.max = new Vector3 (20, 60, 0);
				orbit = Add<CFX_Demo_RotateCamera> ("Orbit");
				orbit.transform.position = new Vector3 (0, 0, -10);
				orbit.rotationCenter = Obj ("Pivot").transform;
				kid = Add<ParticleSystem> ("Kid", Add<CFX_ShurikenThreadFix> ("Fix").transform);
				shadow = Obj ("Shadow");
				zs = Add<ZombieShadow> ("Zombie");
				zs.ZShadow = shadow;
			});
			// Read before the first frame: the thread fix holds emission off and ZombieShadow has
			// already hidden the shadow.
			Assert.False (kid.enableEmission);
			Assert.False (shadow.activeSelf);
			// Pitch is fixed at 20 because min and max agree on x, while yaw is random between 30
			// and 60.
			Assert.Equal (20f, dir.transform.eulerAngles.x, 2);
			Assert.InRange (dir.transform.eulerAngles.y, 30f, 60f);
			Engine.Step ();
			Assert.True (kid.enableEmission && kid.IsAlive (true));
			Engine.Run (0.6f);
			// The non-playing system is destroyed by 0.6 s, so the reference compares equal to
			// null, while the playing one set to OnlyDeactivate is still active.
			Assert.True (dead == null);
			Assert.True (live.gameObject.activeSelf);
			Object.Destroy (child);
			// Two frames are allowed for the parent to see it has no children and destroy itself.
			Engine.Frames (2);
			Assert.True (parent == null);
			Engine.Run (1f);
			Assert.False (live.gameObject.activeSelf);
			// Expected spin is 40 degrees per second about y, and the orbit is 30 degrees per
			// second around the pivot at radius 10.
			Near (new Vector3 (0, 40, 0) * Time.time, spin.transform.eulerAngles, 0.1f);
			float r = Time.time * 30 * Mathf.Deg2Rad;
			Near (new Vector3 (-10 * System.MathF.Sin (r), 0, -10 * System.MathF.Cos (r)), orbit.transform.position, 0.05f);
			// Disabling ZombieShadow shows the shadow again.
			zs.enabled = false;
			Assert.True (shadow.activeSelf);
		}

		[Fact]
		public void Job40_TouchAndDragHelpers ()
		{
			Camera cam = MainCamera ();
			cam.orthographic = true;
			cam.orthographicSize = 5;
			DragObject dobj = null;
			GameObject drag = null, picked = null, bomb = null, moved = null, held = null;
			GUIText text = null;
			dragtheobjectontouch follow = null;
			Scene (() => {
				drag = Cube<DragDrop> ("Drag", Vector3.zero).gameObject;
				dobj = Add<DragObject> ("Plane");
				dobj.transform.eulerAngles = new Vector3 (-90, 0, 0);
				picked = Button ("Picked", new Vector3 (-3, 2, 0));
				follow = Add<dragtheobjectontouch> ("Follow");
				follow.debugtext = text = Add<GUIText> ("Text");
				follow.dragobject = moved = Obj ("Moved");
				var grab = Add<GrabObj> ("Grab");
				grab.Cam = cam;
				grab.Bomb = bomb = Obj ("Bomb");
				held = Cube<t2> ("Cube", new Vector3 (3, -2, 0)).gameObject;
				Add<toch3> ("toch3").Cube = Obj ("Moved3");
			});
			Engine.Step ();
			Assert.Equal (60, Application.targetFrameRate);
			// Pressed off its centre, the object keeps that grip while dragged.
			var grip = new Vector2 (10, 0);
			Engine.PointerDown (Engine.ScreenPoint (drag) + grip);
			Engine.PointerMove ((Vector2)cam.WorldToScreenPoint (new Vector3 (2, 1, 0)) + grip);
			Near (new Vector3 (2, 1, 0), drag.transform.position);
			Engine.PointerUp ();
			Vector2 from = Engine.ScreenPoint (picked);
			// A began touch on Picked moves the bomb to it, and the moved touch carries Picked,
			// the follower target and its debug text to the new point.
			Engine.Touches (T (TouchPhase.Began, from));
			Near (new Vector3 (-3, 2, 0), bomb.transform.position);
			Vector2 to = cam.WorldToScreenPoint (new Vector3 (-1, 1, 0));
			Engine.Touches (T (TouchPhase.Moved, to, new Vector2 (60, 120)));
			Near (new Vector3 (-1, 1, 0), picked.transform.position);
			Assert.Equal (to.ToString (), text.text);
			Near (new Vector3 (-1, 1, 0), moved.transform.position);
			// toch3's target is expected at (1, 0, 2) after the touches.
			Near (new Vector3 (1, 0, 2), GameObject.Find ("Moved3").transform.position);
			dobj.enabled = false;
			Engine.Step ();
			Vector2 start = Engine.ScreenPoint (held);
			Engine.Touches (T (TouchPhase.Began, start));
			Engine.Touches (T (TouchPhase.Moved, start + new Vector2 (100, 0)));
			Vector3 p = held.transform.position;
			// t2 drags its cube along x only, so y and z stay as placed.
			Assert.True (p.x > 3.5f && p.y == -2 && p.z == 0, p.ToString ());
		}

		[Fact]
		public void Job41_DebugHelpers ()
		{
			Scorer scorer = null;
			modulo mod = null;
			BombByDistance byDist = null;
			GameObject star = null, center = null;
			ReseRoatation rr = null;
			ResetCurrentLevel rcl = null;
			ZombieAnimation zombie = null;
			// Zero is registered first, so it takes index 0 and Debug takes index 1, which
			// LoadScene(1) loads.
			Engine.RegisterScene ("Zero", () => { });
			Engine.RegisterScene ("Debug", () => {
				Add<tempsav> ("Save");
				scorer = Add<Scorer> ("Scorer");
				scorer.ScoreText1 = Add<TextMesh> ("Score");
				mod = Add<modulo> ("Mod");
				mod.No = -3;
				byDist = Add<BombByDistance> ("ByDist");
				byDist.Bomb = Obj ("Bomb");
				byDist.Bomb.transform.localPosition = new Vector3 (3, 4, 0);
				star = Obj ("Star1");
				star.AddComponent<Follo> ().Star1 = star;
				center = Obj ("ZombieCenter");
				zombie = Add<ZombieAnimation> ("Zombie", center.transform);
				rr = Add<ReseRoatation> ("RR");
				rr.ZombieCenter = center;
				rcl = Add<ResetCurrentLevel> ("Reset", byDist.Bomb.transform);
			});
			Engine.LoadScene (1);
			Engine.Step ();
			Assert.Contains ("this is first", Engine.Logs);
			Assert.Equal (1, PlayerPrefs.GetInt ("Curr2"));
			Assert.Equal (-1, mod.ans);
			// The bomb's local position (3, 4, 0) gives a distance of sqrt(9 + 16) = 5.
			Assert.Equal (5f, byDist.Distance);
			// Disabling ReseRoatation brings the zombie's yaw from 165 back to 0, and disabling
			// ResetCurrentLevel zeroes its local position.
			zombie.transform.eulerAngles = new Vector3 (0, 165, 0);
			rr.enabled = false;
			Assert.Equal (0f, zombie.transform.eulerAngles.y, 2);
			rcl.transform.position = new Vector3 (5, 0, 0);
			rcl.enabled = false;
			Near (Vector3.zero, rcl.transform.localPosition);
			// One A press gives a score of 1, and after 1 s the text reads 10.
			Engine.Key (KeyCode.A);
			Assert.Equal ("Score : 1", scorer.ScoreText1.text);
			Engine.Run (1f);
			Assert.Equal ("Score : 10", scorer.ScoreText1.text);
			Assert.InRange (star.transform.position.y, -10f, -9.6f);
			// temp's A press loads level Zero; loading Debug again then logs the save.
			Scene (() => Add<temp> ("Temp"));
			Engine.Key (KeyCode.A);
			Assert.Equal ("Zero", Application.loadedLevelName);
			Engine.LoadScene (1);
			Assert.Contains ("saved Value1", Engine.Logs);
		}
	}
}
