/*
 * Plays the PlayArea scene level by level and checks spawning, walking, tapping, power items,
 * scoring, lives, pause, and the complete and failed screens. The constructor clears the statics
 * that carry kill counts, pause and slide flags between tests, and turns sound on. Load sets the
 * level through PlaySelectedLevel, loads the scene, can override that level's kill target and runs
 * the clock. Complete builds on Load with a target of 1 and a single kill. Drag converts world
 * points to screen points through PlayArea's camera, so items can be dropped onto zombies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Play area (jobs 14-24) on the scene that examples/Host builds (PlayArea.Build).
	public class PlayAreaTests : World
	{
		public PlayAreaTests ()
		{
			TouchToKill.currentLevelNo2 = TouchToKill.setkillLimitLevel2 = 0;
			TouchToKill.CanIncre = FinalWave.MoveRight = PlayAreaColliders.IsPaused = false;
			UpperPowerAnimation.MoveDown = UpperPowerAnimation.MoveUp = UpperPowerAnimation.MoveLeft = UpperPowerAnimation.MoveRight = false;
			RightPowerAnimation.MovePowerLeft = RightPowerAnimation.MovePowerRight = false;
			NewSplash.IsSoundOn = true;
			Scenes.Register ();
		}

		[Fact]
		public void Job14_LevelStart_ReadsLevelStartsZombiesSlidesBarsIn ()
		{
			PlaySelectedLevel.LevelToPlay2 = "Level12";
			Engine.LoadScene ("PlayArea");
			// The zombies appear between 1.4 s and 2.1 s after the load.
			Engine.Run (1.4f);
			Assert.False (On ("ZombieCenter"));
			Assert.Equal ("Score : 0", Text ("ScoreText"));
			Engine.Run (0.7f);
			Assert.True (On ("ZombieCenter"));
			Assert.Equal (12, PlayArea.Center.currnetLevelNo);
			// Level 12 reads a kill target of 22.
			Assert.Equal (22, PlayArea.Center.setkillLimitLevel);
			Assert.Equal ("Level  12", Text ("LevelText"));
			// The fader is still part-way through its fade at 2.1 s and inactive by 3.6 s.
			Assert.InRange (PlayArea.Fader.GetComponent<Renderer> ().material.color.a, 0.01f, 0.99f);
			Engine.Run (1.5f);
			Assert.False (PlayArea.Fader.activeSelf);
			// Each bar ends exactly on its In marker.
			foreach (string bar in new[] { "Upper", "Side", "Power" })
				Assert.Equal (G (bar + "In").transform.localPosition, G (bar + "Bar").transform.localPosition);
		}

		[Fact]
		public void Job15_ZombiesWalkForward_TurnAtTriggers ()
		{
			Load ("Level3");
			Vector3 p = Girl.transform.position;
			Engine.Run (1);
			// Walks 0.5 units a second towards -z.
			Assert.Equal (p - new Vector3 (0, 0, 0.5f), Girl.transform.position);
			Assert.True (Girl.GetComponent<Animation> ().IsPlaying ("WalkG"));
			// Moved near the left trigger at x -5.5, the zombie turns to 165 degrees and walks
			// back right; near x 5.5 it turns to 195; moved to (0, 0, 0.6) it is at 165 again a
			// second later.
			Girl.transform.position = new Vector3 (-5.5f, 0, 2);
			Engine.Step ();
			Assert.Equal (165, Girl.transform.eulerAngles.y, 1);
			Engine.Run (1);
			Assert.True (Girl.transform.position.x > -5.4f);
			Girl.transform.position = new Vector3 (5.5f, 0, 2);
			Engine.Step ();
			Assert.Equal (195, Girl.transform.eulerAngles.y, 1);
			Girl.transform.position = new Vector3 (0, 0, 0.6f);
			Engine.Run (1);
			Assert.Equal (165, Girl.transform.eulerAngles.y, 1);
		}

		[Fact]
		public void Job16_TapZombie_DiesScoresOnceAndRespawns ()
		{
			// A target of 8 makes the progress ball move 2.14 / 8 along z for each kill.
			Load ("Level3", 8);
			Engine.Tap (Girl);
			Assert.True (Girl.GetComponent<Animation> ().IsPlaying ("DeathG"));
			Assert.Single (Engine.ClipsPlayed, c => c.name == "ZombieDeath");
			Assert.Equal (1, Kills);
			// One kill on level 3 scores from 5 to 9.
			Assert.InRange (Score, 5, 9);
			Assert.True (On ("girl1Blood") && FinalWave.MoveRight);
			Engine.Run (0.5f);
			Assert.Equal ("Score :" + Score, Text ("ScoreText"));
			Assert.Equal (2.14f / 8, G ("Ball").transform.localPosition.z, 4);
			Assert.True (G ("FinalWaveText").transform.localPosition.x > -19);
			Engine.Run (0.55f);
			// About 1.05 s after the death, the zombie is back between z 4.3 and 4.5.
			Assert.InRange (Girl.transform.position.z, 4.3f, 4.5f);
			Engine.Run (0.5f);
			Assert.False (On ("girl1Blood"));
			// Still one kill: the dying zombie is not counted again.
			Assert.Equal (1, Kills);
		}

		[Fact]
		public void Job17_CivilianTapped_LevelFails ()
		{
			Load ("Level3");
			Engine.Tap (PlayArea.Civilian);
			Assert.Equal (0, Kills);
			// Every zombie stops, with TimeController 0 or below, and loses its collider.
			Assert.All (PlayArea.Zombies, z => Assert.False (Z (z).TimeController > 0 || z.GetComponent<Collider> ().enabled));
			Assert.True (PlayArea.Fader.activeSelf && PlayArea.Fader.GetComponent<PlayAreaFader> ().isFadingIn);
			Assert.Contains (Engine.ClipsPlayed, c => c.name == "CivilianDied");
			// The failed screen appears between 1.4 s and 1.6 s after the tap.
			Engine.Run (1.4f);
			Assert.False (PlayArea.LevelFailed.activeSelf);
			Engine.Run (0.2f);
			Assert.True (PlayArea.LevelFailed.activeSelf);
			Assert.False (On ("Controller") || PlayArea.PowerStation.activeSelf);
		}

		[Fact]
		public void Job18_ZombiesReachHouse_LivesThenFail ()
		{
			// After 13 s of walking, one life icon is off and the counter reads 2.
			Load ("Level3", run: 13);
			Assert.Equal (new[] { true, true, false }, PlayArea.Lives.Select (l => l.activeSelf));
			Assert.Equal (2, PlayerLife.counter);
			Assert.InRange (PlayArea.Civilian.transform.position.z, 3, 4.5f);
			// Five more seconds take every remaining life, and the zombies stop.
			Engine.Run (5);
			Assert.All (PlayArea.Lives, l => Assert.False (l.activeSelf));
			Assert.Equal (0, Z (Girl).TimeController);
			Engine.Run (1.5f);
			Assert.True (PlayArea.LevelFailed.activeSelf);
		}

		[Fact]
		public void Job19_PowerUps_BombLightMeat ()
		{
			Load ("Level3", run: 3);
			GameObject bomb = G ("Bomb");
			Vector3 home = bomb.transform.localPosition;
			// Dropping the bomb on the girl shows FireBall and kills her at once.
			Drag (bomb, Girl.transform.position);
			Assert.True (On ("FireBall"));
			Assert.False (bomb.GetComponent<Renderer> ().enabled);
			Assert.True (Girl.GetComponent<Animation> ().IsPlaying ("DeathG"));
			Engine.Run (1);
			Assert.Equal (1, Kills);
			Assert.False (On ("FireBall"));
			// The count falls from 15 to 14 in both the label and CurrentBomb, and the bomb
			// returns to where it started.
			Assert.Equal ("14", Text ("BombLable"));
			Assert.Equal (14, PlayerPrefs.GetInt ("CurrentBomb"));
			Assert.Equal (home, bomb.transform.localPosition);
			Assert.True (bomb.GetComponent<Collider> ().enabled);
			Drag (G ("Light"), Man.transform.position);
			Engine.Step ();
			Assert.True (Man.GetComponent<Animation> ().IsPlaying ("DeathM"));
			Assert.Equal (2, Kills);
			Engine.Run (2);
			Assert.Equal ("14", Text ("LightLable"));
			// Pressed off its centre, the meat keeps that grip while dragged.
			GameObject meat = G ("Meat");
			// The grip is 8 pixels up from the centre; the meat still lands within 0.02 of the
			// drop point.
			Drag (meat, new Vector3 (-4, 0, 1), new Vector2 (0, 8));
			Assert.True (Vector3.Distance (new Vector3 (-4, 0, 1), meat.transform.position) < 0.02f, meat.transform.position.ToString ());
			float away = Vector3.Distance (Girl.transform.position, meat.transform.position);
			Engine.Run (1);
			// Within a second, the girl turns to between 200 and 260 degrees and closes at least
			// 0.5 on the meat, while the civilian faces 180.
			Assert.InRange (Girl.transform.eulerAngles.y, 200, 260);
			Assert.True (Vector3.Distance (Girl.transform.position, meat.transform.position) < away - 0.5f);
			Assert.Equal (180, PlayArea.Civilian.transform.eulerAngles.y, 1);
			Engine.Run (1);
			Assert.Equal ("14", Text ("MeatLable"));
			// The power-up clips in order: explosion, light, meat, with death sounds left out.
			Assert.Equal (new[] { "Explosion", "Light", "Meat" }, Engine.ClipsPlayed.Select (c => c.name).Where (n => n != "ZombieDeath"));
		}

		[Fact]
		public void Job20_ScoreAwards_PowersAtEachThresholdOnce ()
		{
			Load ("Level3");
			// The count is 15 before the first send. The first three sends of 1000 raise it to 20,
			// 25 and 30; the fifth and seventh raise it to 35 and 40; the fourth, sixth and eighth
			// add nothing. Each threshold awards once.
			foreach (int bombs in new[] { 20, 25, 30, 30, 35, 35, 40, 40 }) {
				PlayArea.Center.SendMessage ("incre", 1000);
				Assert.Equal (bombs.ToString (), Text ("BombLable"));
			}
			Assert.Equal ("40", Text ("LightLable"));
			Assert.Equal ("55", Text ("MeatLable"));
			Assert.Equal (55, PlayerPrefs.GetInt ("CurrentMeat"));
			Engine.Step ();
			// RemainingBomb takes up the counts on the next Step.
			Assert.Equal ((40, 40, 55), (RemainingBomb.remainBomb2, RemainingBomb.remainLight2, RemainingBomb.remainMeat2));
		}

		[Fact]
		public void Job21_LevelComplete_StarsBonusHighScoreButtons ()
		{
			// Target 1, so one kill completes level 1.
			Load ("Level1", 1);
			Engine.Tap (Girl);
			int s = Score;
			// Completion stops the other zombie and starts the fader.
			Assert.Equal (0, Z (Man).TimeController);
			Assert.True (PlayArea.Fader.activeSelf);
			Engine.Run (1.4f);
			Assert.False (PlayArea.LevelComplete.activeSelf);
			Engine.Run (0.2f);
			Assert.True (PlayArea.LevelComplete.activeSelf);
			Assert.False (G ("NextLevel").GetComponent<Collider> ().enabled);
			Engine.Run (2.1f);
			Assert.Equal (G ("Target1").transform.localPosition, G ("Star1").transform.localPosition);
			Assert.True (G ("Star3").transform.localPosition.z > 0);
			// With no life lost, the complete screen adds 150, against 100 with one life lost in
			// StarBonusPerLifeLeft.
			Assert.Equal ("Score :" + (s + 150), Text ("CompleteScore"));
			Assert.Equal (s + 150, PlayerPrefs.GetInt ("Level1HighScore"));
			Assert.True (G ("NextLevel").GetComponent<Collider> ().enabled && G ("ReplayLevel").GetComponent<Renderer> ().enabled);
			// Level 1 has no previous level, so PreviousLevel can neither be seen nor tapped.
			Assert.False (G ("PreviousLevel").GetComponent<Collider> ().enabled || G ("PreviousLevel").GetComponent<Renderer> ().enabled);
		}

		[Fact]
		public void Job22_Next_UnlocksLevelAndTakesItsTarget ()
		{
			PlayerPrefs.SetString ("SavedLevel", "Level1#");
			Complete ("Level1");
			Engine.Run (2);
			Engine.Tap (G ("NextLevel"));
			Engine.Run (0.4f);
			// Next appends Level2# and creates Level2HighScore.
			Assert.Equal ("Level1#Level2#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.True (PlayerPrefs.HasKey ("Level2HighScore"));
			Assert.Equal (2, PlayArea.Center.currnetLevelNo);
			// Level 2 takes its own target of 12.
			Assert.Equal (12, PlayArea.Controller.killToFinish);
			Assert.False (PlayArea.LevelComplete.activeSelf);
			Assert.Equal (0, Kills);
			Assert.True (Z (Man).TimeController == 1 && Man.GetComponent<Collider> ().enabled);
			Assert.All (PlayArea.Lives, l => Assert.True (l.activeSelf));
			Assert.Equal (Vector3.zero, G ("Ball").transform.localPosition);
			Engine.Step ();
			// The level text shows the new number one Step later.
			Assert.Equal ("Level  2", Text ("LevelText"));
		}

		[Fact]
		public void Job22_PreviousReplayAndEscapeHome ()
		{
			Complete ("Level2");
			// Escape as the complete screen appears leaves scene 3 loaded.
			Engine.Key (KeyCode.Escape);
			Assert.Equal (3, Application.loadedLevel);
			Engine.Run (2);
			// Level 1's target is overridden to 1, so the level Previous leads to completes with
			// one kill.
			PlayArea.Center.killToLevelComplete [0] = 1;
			Engine.Tap (G ("PreviousLevel"));
			Engine.Run (0.4f);
			Assert.Equal (1, PlayArea.Center.setkillLimitLevel);
			Assert.Equal (1, Z (Girl).TimeController);
			Engine.Tap (Girl);
			// 3.7 s covers the 1.6 s until the complete screen shows and about 2.1 s until its
			// buttons take taps.
			Engine.Run (3.7f);
			Engine.Tap (G ("ReplayLevel"));
			Engine.Run (0.4f);
			Assert.False (PlayArea.LevelComplete.activeSelf);
			Assert.Equal (1, PlayArea.Center.currnetLevelNo);
			Assert.Equal (1, Z (Girl).TimeController);
			Engine.Tap (Girl);
			Engine.Run (1.6f);
			// At 1.6 s Escape does nothing; two seconds later it leaves for the scene named First.
			Engine.Key (KeyCode.Escape);
			Assert.Equal (3, Application.loadedLevel);
			Engine.Run (2);
			// No errors up to here; after the unload, only the no-receiver messages are allowed.
			NoErrors ();
			Engine.Key (KeyCode.Escape);
			Assert.Equal ("First", Application.loadedLevelName);
			// Unloaded with the scene, the complete screen's OnDisable messages objects that the load destroyed first.
			Assert.All (Engine.Errors, e => Assert.EndsWith ("has no receiver!", e));
			Engine.Errors.Clear ();
		}

		[Fact]
		public void Job23_LevelFailed_RetryResetsAndResumes ()
		{
			// The stored 3 is below one kill's score on level 3, so it is replaced.
			PlayerPrefs.SetInt ("HighScore", 3);
			Load ("Level3");
			Engine.Tap (Girl);
			Engine.Run (1);
			Engine.Tap (PlayArea.Civilian);
			Engine.Run (1.6f);
			int s = Score;
			Assert.Equal ("Your Score : " + s, Text ("YourScore"));
			Assert.Equal (s, PlayerPrefs.GetInt ("HighScore"));
			Engine.Run (0.6f);
			// At 2.2 s after the civilian tap, the girl is back at her spawn point (1.5, 0, 3).
			Assert.Equal (new Vector3 (1.5f, 0, 3), Girl.transform.localPosition);
			Engine.Tap (G ("Retry"));
			Engine.Run (0.3f);
			Assert.False (PlayArea.LevelFailed.activeSelf);
			Assert.True (On ("Controller") && PlayArea.PowerStation.activeSelf);
			Assert.Equal (0, Kills + Score);
			Assert.Equal ("Score : 0", Text ("ScoreText"));
			// The zombies wait after Retry and are moving again within 2.1 s.
			Assert.Equal (0, Z (Girl).TimeController);
			Engine.Run (1.8f);
			Assert.Equal (1, Z (Girl).TimeController);
		}

		[Fact]
		public void Job23_LevelFailed_MoreHomeAndHighScoreKept ()
		{
			PlayerPrefs.SetInt ("HighScore", 100);
			Load ("Level3");
			Engine.Tap (PlayArea.Civilian);
			Engine.Run (1.6f);
			// The stored 100 beats this run's score of zero, so it stays.
			Assert.Equal (100, PlayerPrefs.GetInt ("HighScore"));
			Assert.Equal ("High Score: : 100", Text ("BestScore"));
			Engine.Tap (G ("More"));
			Engine.Run (0.3f);
			Assert.Equal ("http://www.moregames.example/apps/moregames.html", Engine.OpenedUrls.Single ());
			Engine.Tap (G ("Home"));
			Engine.Run (0.3f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
		}

		[Fact]
		public void Job24_Pause_StopsZombiesEscapeResumes ()
		{
			Load ("Level3", run: 3);
			Engine.Tap (Girl);
			Engine.Run (0.5f);
			Engine.Tap (G ("Pause"));
			Assert.True (PlayArea.PauseScreen.activeSelf && PlayAreaColliders.IsPaused);
			Assert.False (On ("Controller"));
			Assert.Equal ("Level :3", Text ("PauseLevel"));
			Assert.Equal ("Score :" + Score, Text ("PauseScore"));
			// Paused zombies hold their position and lose their colliders.
			Vector3 p = Man.transform.position;
			Engine.Run (1);
			Assert.Equal (p, Man.transform.position);
			Assert.False (Man.GetComponent<Collider> ().enabled);
			Engine.Key (KeyCode.Escape);
			Assert.False (PlayArea.PauseScreen.activeSelf || PlayAreaColliders.IsPaused);
			Assert.True (Man.GetComponent<Collider> ().enabled);
			Engine.Run (0.5f);
			Assert.NotEqual (p, Man.transform.position);
			// Escape toggles the pause in both directions.
			Engine.Key (KeyCode.Escape);
			Assert.True (PlayArea.PauseScreen.activeSelf);
			Engine.Tap (G ("Resume"));
			Assert.False (PlayArea.PauseScreen.activeSelf);
			Assert.Equal (1, Z (Man).TimeController);
		}

		[Fact]
		public void Job24_PauseCollider_Reload_HomeP_EscapeWithoutPowerStation ()
		{
			Load ("Level3", run: 2);
			// The Pause collider is off at 2 s and on by 3 s.
			Assert.False (G ("Pause").GetComponent<Collider> ().enabled);
			Engine.Run (1);
			Assert.True (G ("Pause").GetComponent<Collider> ().enabled);
			Engine.Tap (Girl);
			Engine.Run (1.5f);
			Engine.Tap (G ("Pause"));
			Engine.Tap (G ("Reload"));
			Engine.Run (0.3f);
			Assert.False (PlayArea.PauseScreen.activeSelf);
			Assert.Equal (0, Kills);
			Assert.Equal ("Score : 0", Text ("ScoreText"));
			Assert.Equal (1, Z (Girl).TimeController);
			Engine.Key (KeyCode.Escape);
			Assert.True (PlayArea.PauseScreen.activeSelf);
			Engine.Tap (G ("HomeP"));
			Engine.Run (0.3f);
			Assert.Equal ("#1SplashScreen", Application.loadedLevelName);
			Assert.False (PlayAreaColliders.IsPaused);
			// With the failed screen up, Escape goes straight to the scene named First.
			Load ("Level3");
			Engine.Tap (PlayArea.Civilian);
			Engine.Run (1.6f);
			Engine.Key (KeyCode.Escape);
			Assert.Equal ("First", Application.loadedLevelName);
		}

		[Fact]
		public void PointsPerSpeed_OneAwardPerDeath ()
		{
			// Points for one kill by level, tapping either the girl or the man: for example,
			// Level7 gives 15 and Level57 gives 37.
			foreach (var (level, man, points) in new[] { ("Level7", false, 15), ("Level17", false, 21), ("Level23", true, 17), ("Level37", false, 29),
				("Level42", false, 19), ("Level48", true, 33), ("Level52", true, 27), ("Level57", false, 37) }) {
				Load (level);
				Engine.Tap (man ? Man : Girl);
				Engine.Run (0.5f);
				Assert.Equal ((level, 1, points), (level, Kills, Score));
			}
			// On Level57, the bomb kill on the man adds 27 and counts once, making 37 + 27.
			Drag (G ("Bomb"), Man.transform.position);
			Engine.Run (1);
			Assert.Equal (2, Kills);
			Assert.Equal (37 + 27, Score);
		}

		[Fact]
		public void ReAimAfterDeath_ByLevelParity ()
		{
			// Both zombies face 200 before they die. After the respawn, on Level3 the man faces
			// 165 and the girl 200, on Level4 the reverse, and on Level16 the girl faces 180.
			foreach (var (level, man, angle) in new[] { ("Level3", true, 165), ("Level3", false, 200), ("Level4", false, 165), ("Level16", false, 180), ("Level4", true, 200) }) {
				Load (level);
				GameObject z = man ? Man : Girl;
				z.transform.localEulerAngles = new Vector3 (0, 200, 0);
				Engine.Tap (z);
				Engine.Run (1.05f);
				// Rounded so small float errors in the Euler angles do not matter.
				Assert.Equal ((level, angle), (level, (int)System.Math.Round (z.transform.eulerAngles.y)));
			}
		}

		[Fact]
		public void LevelNumber_SceneryAbove30_NextHiddenOn60 ()
		{
			Load ("Level30");
			// Level 30 shows the first scenery and Level 31 the second; Previous from 31 brings
			// back the first.
			Assert.True (On ("Scenery1"));
			Complete ("Level31");
			Assert.True (On ("Scenery2"));
			Assert.False (On ("Scenery1"));
			Engine.Run (2);
			Engine.Tap (G ("PreviousLevel"));
			Engine.Run (0.4f);
			Assert.True (On ("Scenery1"));
			Assert.False (On ("Scenery2"));
			Complete ("Level60");
			Engine.Run (2.1f);
			Assert.Equal ("Level  60", Text ("LevelText"));
			// On level 60, Next is hidden and cannot be tapped.
			Assert.False (G ("NextLevel").GetComponent<Collider> ().enabled || G ("NextLevel").GetComponent<Renderer> ().enabled);
			Assert.True (G ("PreviousLevel").GetComponent<Collider> ().enabled);
			// Level 60 has no next level: an unlock keeps the saved levels and its high score.
			string saved = PlayerPrefs.GetString ("SavedLevel");
			int best = PlayerPrefs.GetInt ("Level60HighScore");
			PlayArea.Center.SendMessage ("UnlockNextLevel");
			Engine.Run (0.2f);
			Assert.Equal ((saved, best), (PlayerPrefs.GetString ("SavedLevel"), PlayerPrefs.GetInt ("Level60HighScore")));
		}

		[Fact]
		public void UnlockWrittenOnce_NotDuplicated ()
		{
			// Level2 is already saved with a score of 500: Next neither appends it again nor
			// resets that score.
			PlayerPrefs.SetString ("SavedLevel", "Level1#Level2#");
			PlayerPrefs.SetInt ("Level2HighScore", 500);
			Complete ("Level1");
			Engine.Run (2);
			Engine.Tap (G ("NextLevel"));
			Engine.Run (0.4f);
			Assert.Equal ("Level1#Level2#", PlayerPrefs.GetString ("SavedLevel"));
			Assert.Equal (500, PlayerPrefs.GetInt ("Level2HighScore"));
			Assert.Equal (2, PlayArea.Center.currnetLevelNo);
		}

		[Fact]
		public void StarBonusPerLifeLeft_HigherHighScoreKept ()
		{
			PlayerPrefs.SetInt ("Level3HighScore", 1000);
			// Target 1 and 13 s of walking, so one life is lost before the kill.
			Load ("Level3", 1, 13);
			Assert.Equal (2, PlayerLife.counter);
			Engine.Tap (Girl);
			int s = Score;
			Engine.Run (4.6f);
			// Two lives give a bonus of 100 and place the second star, the third star stays at (2,
			// 0, 0), and the stored 1000 remains the high score.
			Assert.Equal ("Score :" + (s + 100), Text ("CompleteScore"));
			Assert.Equal (G ("Target2").transform.localPosition, G ("Star2").transform.localPosition);
			Assert.Equal (G ("Star3").transform.localPosition, new Vector3 (2, 0, 0));
			Assert.Equal (1000, PlayerPrefs.GetInt ("Level3HighScore"));
			Assert.Equal ("High Score : 1000", Text ("HighScoreText"));
		}

		[Fact]
		public void PowerItemDisabledAtZero ()
		{
			PlayerPrefs.SetInt ("CurrentBomb", 1);
			// With OnlyOneTimeBomb set, the stored count of 1 is shown as it is and not topped up.
			PlayerPrefs.SetString ("OnlyOneTimeBomb", "Expired");
			Load ("Level3", run: 3);
			Assert.Equal ("1", Text ("BombLable"));
			Drag (G ("Bomb"), Girl.transform.position);
			Engine.Run (1);
			Assert.Equal ("0", Text ("BombLable"));
			Assert.False (G ("Bomb").GetComponent<Collider> ().enabled || G ("Bomb").GetComponent<Renderer> ().enabled);
		}

		static GameObject G (string n) => Scenes.Get (n);
		/// <summary>
		/// Zombies[0] is the girl and [1] the man, as the animations WalkG, DeathG and DeathM show.
		/// </summary>
		static GameObject Girl => PlayArea.Zombies [0];
		static GameObject Man => PlayArea.Zombies [1];
		static ZombieAnimation Z (GameObject z) => z.GetComponent<ZombieAnimation> ();
		static string Text (string n) => G (n).GetComponent<TextMesh> ().text;
		/// <summary>
		/// Reads activeInHierarchy, so an object under an inactive parent counts as off.
		/// </summary>
		static bool On (string n) => G (n).activeInHierarchy;
		static int Kills => PlayArea.Center.killedCouner;
		static int Score => PlayArea.Controller.score;

		// Loads the level and runs until the zombies walk and the level's target is read (2.1 s).
		static void Load (string level, int target = 0, float run = 2.1f)
		{
			PlaySelectedLevel.LevelToPlay2 = level;
			Engine.LoadScene ("PlayArea");
			if (target > 0)
				PlayArea.Center.killToLevelComplete [int.Parse (level.Substring (5)) - 1] = target;
			Engine.Run (run);
		}

		static void Complete (string level)
		{
			// Target 1 and one tap on the girl; at 1.6 s the complete screen has just appeared,
			// and its buttons need about 2 s more.
			Load (level, 1);
			Engine.Tap (Girl);
			Engine.Run (1.6f);
		}

		// Presses the item at grip pixels from its centre and lets go with that grip over the point.
		static void Drag (GameObject item, Vector3 to, Vector2 grip = default(Vector2))
		{
			Engine.PointerDown (Engine.ScreenPoint (item) + grip);
			// The target is projected through PlayArea's camera, and the same grip offset is
			// added, so the point held on the item ends over it.
			Engine.PointerMove ((Vector2)PlayArea.Cam.WorldToScreenPoint (to) + grip);
			Engine.PointerUp ();
		}

		/// <summary>
		/// Joins every error into one string, so a failure lists all of them.
		/// </summary>
		static void NoErrors () => Assert.Equal ("", string.Join ("\n", Engine.Errors));
	}
}
