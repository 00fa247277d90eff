/*
 * Checks the level selection scene: first-run saving of Level1, locks taken from the saved list,
 * paging between level sets, choosing a level, and going back home. The constructor puts the page
 * index back to 0 and clears the chosen level, both of them statics shared between tests. Locked
 * treats an enabled renderer on a level button as its lock showing, and On reads the button's
 * collider.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Level selection (jobs 10-13) on the scene that examples/Host builds.
	public class LevelSelectionTests : World
	{
		public LevelSelectionTests ()
		{
			LevelSwicher.index2 = 0;
			PlaySelectedLevel.LevelToPlay2 = null;
			Scenes.Register ();
		}

		static GameObject G (string n) => Scenes.Get (n);
		static bool On (string n) => G (n).GetComponent<Collider> ().enabled;
		static bool Locked (string n) => G (n).GetComponent<Renderer> ().enabled;

		[Fact]
		public void Job10_FirstRun_SavesLevel1_UnlocksIt_CollidersOffThenOn ()
		{
			Engine.LoadScene (2);
			// The saved list and the Level1 high-score key are written during the load itself,
			// before any Step.
			Assert.Equal ("Level1#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.True (PlayerPrefs.HasKey ("Level1HighScore"));
			Engine.Step ();
			Assert.False (Locked ("Level1"));
			Assert.True (Locked ("Level2"));
			// The colliders are still off at 1.4 s and on by 1.55 s; Level2 stays off because it
			// is locked.
			Engine.Run (0.2f);
			Assert.False (On ("Level1") || On ("Next") || On ("Previous"));
			Engine.Run (1.2f);
			Assert.False (On ("Level1"));
			Engine.Run (0.15f);
			Assert.True (On ("Level1") && On ("Next") && On ("Previous"));
			Assert.False (On ("Level2"));
		}

		[Fact]
		public void LevelManager_SavedLevels_UnlockEach_KeepSavesAndScores ()
		{
			// Two levels are already saved: both unlock, and neither the list nor Level1's score
			// of 500 is rewritten.
			PlayerPrefs.SetString ("SavedLevel", "Level1#Level2#");
			PlayerPrefs.SetInt ("Level1HighScore", 500);
			Engine.LoadScene (2);
			Engine.Run (0.2f);
			Assert.False (Locked ("Level2"));
			Assert.True (Locked ("Level3"));
			Assert.Equal ("Level1#Level2#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.Equal (500, PlayerPrefs.GetInt ("Level1HighScore"));
			Engine.Run (1.4f);
			Assert.True (On ("Level2"));
			Assert.False (On ("Level3"));
		}

		[Fact]
		public void Job11_NextPrevious_MoveBetweenPages_AnimationSlides ()
		{
			Engine.LoadScene (2);
			var sw = G ("LevelManager").GetComponent<LevelSwicher> ();
			var an = G ("AllLevelSet").GetComponent<LevelSelectionAnimation> ();
			Transform set = an.transform;
			Engine.Run (1.6f);
			Assert.False (G ("Previous").activeSelf);
			Engine.Tap (G ("Next"));
			Engine.Run (0.05f);
			// The index changes at once while the set slides; after 0.65 s it rests at -20, one
			// page over.
			Assert.Equal (1, sw.index);
			Assert.True (G ("Previous").activeSelf);
			Assert.Single (Engine.ClipsPlayed);
			Engine.Run (0.1f);
			Assert.True (an.isMoving);
			Engine.Run (0.5f);
			Assert.Equal (-20f, set.localPosition.x);
			Assert.False (an.isMoving);
			Engine.Tap (G ("Next"));
			Engine.Run (0.6f);
			Assert.Equal (2, sw.index);
			Assert.False (G ("Next").activeSelf);
			Assert.Equal (-40f, set.localPosition.x);
			// Past the last page (index 2), NextLevelSet leaves the index unchanged.
			sw.SendMessage ("NextLevelSet");
			Assert.Equal (2, sw.index);
			// Two Previous taps 0.1 s apart both count, taking the index from 2 to 0 and the set
			// back to x 0.
			Engine.Tap (G ("Previous"));
			Engine.Run (0.1f);
			Engine.Tap (G ("Previous"));
			Engine.Run (1.1f);
			Assert.Equal (0, sw.index);
			Assert.False (G ("Previous").activeSelf);
			Assert.True (G ("Next").activeSelf);
			Assert.Equal (0f, set.localPosition.x);
			Assert.Equal (4, Engine.ClipsPlayed.Count);
		}

		[Fact]
		public void Job12_ChooseLevel_RedWhilePressed_LoadsPlayArea ()
		{
			Engine.LoadScene (2);
			Engine.Run (1.6f);
			TextMesh text = G ("Level1").GetComponentInChildren<TextMesh> (), loading = G ("Loading").GetComponent<TextMesh> ();
			Engine.PointerDown (G ("Level1"));
			Assert.Equal (Color.red, text.color);
			Engine.PointerUp ();
			Assert.Equal (Color.black, text.color);
			Assert.Equal ("Level1", PlaySelectedLevel.LevelToPlay2);
			Assert.Single (Engine.ClipsPlayed);
			// The fader runs while scene 2 is still loaded (0.9 s); by 1.1 s PlayArea has loaded
			// and the loading text reads 90%.
			Assert.True (G ("Fader").GetComponent<LevelSelectionFader> ().isFadingIn);
			Assert.False (On ("Level1") || On ("Next"));
			Engine.Run (0.9f);
			Assert.Equal (2, Application.loadedLevel);
			Engine.Run (0.2f);
			Assert.Equal ("PlayArea", Application.loadedLevelName);
			Assert.Equal ("Loading: 90%", loading.text);
		}

		[Fact]
		public void Job13_BackHome_ByButton_AndByEscapeOnce ()
		{
			Engine.LoadScene (2);
			Engine.Step ();
			Engine.Tap (G ("BackToHome"));
			Assert.Single (Engine.ClipsPlayed);
			Engine.Run (0.25f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
			Engine.LoadScene (2);
			// The second Escape adds no clip.
			Engine.Key (KeyCode.Escape);
			Engine.Key (KeyCode.Escape);
			Assert.Equal (2, Engine.ClipsPlayed.Count);
			Engine.Run (0.25f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
		}
	}
}
