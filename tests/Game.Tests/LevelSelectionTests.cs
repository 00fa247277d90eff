using System.Linq;
using PRIDALIN;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LevelSelectionTests : World
	{
		LevelSwicher sw;
		PlaySelectedLevel psl;
		GameObject[] levels;
		GameObject next, prev, home;

		public LevelSelectionTests ()
		{
			InputX.enabled = true;
			LevelSwicher.index2 = 0;
			PlaySelectedLevel.LevelToPlay2 = null;
		}

		// The level-selection scene: "LevelManager" (LevelSwicher, PlaySelectedLevel, LevelManager), level and page buttons.
		void Levels ()
		{
			MainCamera ();
			var mc = Obj ("LevelManager");
			mc.AddComponent<AudioSource> ();
			sw = mc.AddComponent<LevelSwicher> ();
			psl = mc.AddComponent<PlaySelectedLevel> ();
			psl.PlaySound = sw.PlaySound = new AudioClip ();
			psl.progressText = Add<TextMesh> ("Loading");
			psl.FaderObj = Obj ("Fader");
			psl.FaderObj.AddComponent<Renderer> ();
			psl.FaderObj.AddComponent<LevelSelectionFader> ();
			var lm = mc.AddComponent<LevelManager> ();
			levels = Enumerable.Range (1, 3).Select (i => {
				var b = Button ("Level" + i, new Vector3 (i * 2 - 4, 0, 0));
				b.AddComponent<LevelClickAnimation> ().LevelManager = mc;
				Add<TextMesh> ("Text", b.transform);
				return b;
			}).ToArray ();
			sw.NextButton = next = Nav ("Next", 6);
			sw.PreButton = prev = Nav ("Previous", -6);
			home = Nav ("BackToHome", 0);
			lm.LevelButtonArray = levels;
			lm.ClickableItem = new[] { next, prev, home };
		}

		GameObject Nav (string name, float x)
		{
			var b = Button (name, new Vector3 (x, -3, 0));
			b.AddComponent<LevelSelectionColliders> ().MethodCaller = sw.gameObject;
			b.AddComponent<ClickAnimation> ();
			return b;
		}

		static bool On (GameObject go)
		{
			return go.GetComponent<Collider> ().enabled;
		}

		[Fact]
		public void Job10_FirstRun_SavesLevel1_UnlocksIt_CollidersOffThenOn ()
		{
			Scene (Levels);
			Assert.Equal ("Level1#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.True (PlayerPrefs.HasKey ("Level1HighScore"));
			Engine.Step ();
			Assert.False (levels [0].GetComponent<Renderer> ().enabled);
			Assert.True (levels [1].GetComponent<Renderer> ().enabled);
			Engine.Run (0.2f);
			Assert.False (On (levels [0]) || On (next) || On (prev));
			Engine.Run (1.2f);
			Assert.False (On (levels [0]));
			Engine.Run (0.15f);
			Assert.True (On (levels [0]) && On (next) && On (prev));
		}

		[Fact]
		public void LevelManager_SavedLevels_UnlockEach_KeepSavesAndScores ()
		{
			PlayerPrefs.SetString ("SavedLevel", "Level1#Level2#");
			PlayerPrefs.SetInt ("Level1HighScore", 500);
			Scene (Levels);
			Engine.Run (0.2f);
			Assert.False (levels [1].GetComponent<Renderer> ().enabled);
			Assert.True (levels [2].GetComponent<Renderer> ().enabled);
			Assert.False (On (levels [1]));
			Assert.Equal ("Level1#Level2#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.Equal (500, PlayerPrefs.GetInt ("Level1HighScore"));
			Engine.Run (1.4f);
			Assert.True (On (levels [1]));
		}

		[Fact]
		public void Job11_NextPrevious_MoveBetweenPages_AnimationSlides ()
		{
			LevelSelectionAnimation an = null;
			Scene (() => {
				Levels ();
				an = Add<LevelSelectionAnimation> ("Anim");
				an.AllLevelLevelSet = Obj ("AllSets");
				an.Points = new[] { Obj ("P0"), Obj ("P1"), Obj ("P2") };
				an.Points [1].transform.localPosition = new Vector3 (-10, 0, 0);
				an.Points [2].transform.localPosition = new Vector3 (-20, 0, 0);
				an.Rate = 40;
			});
			Transform set = an.AllLevelLevelSet.transform;
			Engine.Run (1.6f);
			Assert.False (prev.activeSelf);
			Engine.Tap (next);
			Engine.Run (0.05f);
			Assert.Equal (1, sw.index);
			Assert.True (prev.activeSelf);
			Assert.Single (Engine.ClipsPlayed);
			Engine.Run (0.1f);
			Assert.True (an.isMoving);
			Engine.Run (0.3f);
			Assert.Equal (-10f, set.localPosition.x);
			Assert.False (an.isMoving);
			Engine.Tap (next);
			Engine.Run (0.6f);
			Assert.Equal (2, sw.index);
			Assert.False (next.activeSelf);
			Assert.Equal (-20f, set.localPosition.x);
			sw.SendMessage ("NextLevelSet");
			Assert.Equal (2, sw.index);
			Engine.Tap (prev);
			Engine.Run (0.1f);
			Engine.Tap (prev);
			Engine.Run (0.6f);
			Assert.Equal (0, sw.index);
			Assert.False (prev.activeSelf);
			Assert.True (next.activeSelf);
			Assert.Equal (0f, set.localPosition.x);
			Assert.Equal (4, Engine.ClipsPlayed.Count);
		}

		[Fact]
		public void Job12_ChooseLevel_RedWhilePressed_LoadsPlayArea ()
		{
			Scenes (null, null, Levels);
			Engine.LoadScene (2);
			Engine.Run (1.6f);
			TextMesh text = levels [0].GetComponentInChildren<TextMesh> ();
			Engine.PointerDown (levels [0]);
			Assert.Equal (Color.red, text.color);
			Engine.PointerUp ();
			Assert.Equal (Color.black, text.color);
			Assert.Equal ("Level1", PlaySelectedLevel.LevelToPlay2);
			Assert.Single (Engine.ClipsPlayed);
			Assert.True (psl.FaderObj.GetComponent<LevelSelectionFader> ().isFadingIn);
			Assert.False (On (levels [0]) || On (next));
			Engine.Run (0.9f);
			Assert.Equal (2, Application.loadedLevel);
			Engine.Run (0.2f);
			Assert.Equal ("PlayArea", Application.loadedLevelName);
			Assert.Equal ("Loading: 90%", psl.progressText.text);
		}

		[Fact]
		public void Job13_BackHome_ByButton_AndByEscapeOnce ()
		{
			AndroidHardwareBack back = null;
			Scenes (null, null, () => {
				Levels ();
				back = Add<AndroidHardwareBack> ("Back");
				back.LSC = home.GetComponent<LevelSelectionColliders> ();
			});
			PRIDALINExitPopupInteraction.HomeViewEnded ();
			Engine.LoadScene (2);
			Engine.Step ();
			Engine.Tap (home);
			Assert.Single (Engine.ClipsPlayed);
			Engine.Run (0.25f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
			Assert.True (PRIDALINExitPopupInteraction.IsHomeView);
			Engine.LoadScene (2);
			Engine.Key (KeyCode.Escape);
			Engine.Key (KeyCode.Escape);
			Assert.Equal (2, Engine.ClipsPlayed.Count);
			Engine.Run (0.25f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
		}
	}
}
