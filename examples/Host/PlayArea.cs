// The "PlayArea" scene (build index 3) as Unity would load it: the objects that the play scripts
// reference, with their public fields wired. The main camera looks down on the ground (y = 0), where
// the zombies walk from the spawn points (z = 4.5) towards the house (z = -4); the HUD and the
// screens lie on the plane y = 2, nearer the camera; the power items sit on the ground at the right.
using System.Linq;
using UnityEngine;
using static Scenes;

/// <summary>
/// The static fields keep the objects of the last build of this scene. Program's show reads Lives,
/// Zombies and Civilian from them.
/// </summary>
public static class PlayArea
{
	public static Camera Cam;
	public static TouchToKill Center;
	public static GameObject[] Zombies;
	public static GameObject Civilian, LevelComplete, LevelFailed, PauseScreen, PowerStation, Fader;
	public static GameObject[] Lives;
	public static LevelFinishTracking Controller;

	/// <summary>
	/// The camera looks down the y axis, so a label on the HUD plane keeps its parent's y and is
	/// placed on screen by x and z.
	/// </summary>
	static TextMesh Text (string name, GameObject parent, float x, float z)
	{
		return Label (name, parent, x, 0, z);
	}

	/// <summary>
	/// Same as Scenes.Button, with the screen's vertical place given as z. The qualified call goes
	/// to the shared five-argument builder, not to this one.
	/// </summary>
	static GameObject Button (string name, GameObject parent, float x, float z)
	{
		return Scenes.Button (name, parent, x, 0, z);
	}

	static GameObject Blinking (string name, GameObject parent)
	{
		// The title sits at local z = 2, towards the top of the screen as seen from above.
		GameObject go = O (name, parent, 0, 0, 2);
		go.AddComponent<Renderer> ();
		go.AddComponent<LevelTextBlinking> ();
		return go;
	}

	static GameObject Trigger (string name, float x, float z, float width, float depth)
	{
		// The cube is centred at y = -0.5 and scaled to 0.9 high, so it spans y from -0.95 to
		// -0.05, just under the ground.
		GameObject go = O (name, null, x, -0.5f, z, true);
		go.transform.localScale = new Vector3 (width, 0.9f, depth);
		go.GetComponent<Collider> ().isTrigger = true;
		return go;
	}

	public static void Build ()
	{
		GameObject camera = O ("Main Camera", null, 0, 10, 0);
		camera.tag = "MainCamera";
		// A 90° turn about x points the camera's forward along -y, so from y = 10 it looks down on
		// the ground.
		camera.transform.rotation = Quaternion.Euler (90, 0, 0);
		Cam = camera.AddComponent<Camera> ();

		// This one object holds the audio source and the clips, and is handed to the other
		// components as their sound base.
		GameObject sound = O ("SoundBase", null, 0, 10, 0);
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<PlayAreaSound> ();
		var ps = sound.AddComponent<PauseSound> ();
		ps.ButtonClick = Clip ("ButtonClick");
		ps.MeatClip = Clip ("Meat");
		ps.ExplosionSoundClip = Clip ("Explosion");
		ps.LightSoundClip = Clip ("Light");
		ps.ZombieDeathSoundClip = Clip ("ZombieDeath");
		ps.CivilianDied = Clip ("CivilianDied");
		// At y = 9 the fader lies just under the camera at y = 10, in front of the HUD at y = 2
		// and the ground.
		Fader = O ("Fader", null, 0, 9, 0);
		Fader.AddComponent<Renderer> ().sharedMaterial = new Material (Shader.Find ("Transparent/Diffuse"));
		Fader.AddComponent<PlayAreaFader> ();

		// The power station: Bomb, Light and Meat with their effects, counters and ideal positions.
		PowerStation = O ("PowerStation", null, 0, 0, 0);
		// The visible bar is at x = 9, and PowerIn (8.5) and PowerOut (9) are the two points that
		// RightPowerAnimation is given.
		GameObject bar = O ("PowerBar", PowerStation, 9, 0, 0);
		O ("PowerIn", PowerStation, 8.5f, 0, 0);
		O ("PowerOut", PowerStation, 9, 0, 0);
		var item = new GameObject[3];
		var ideal = new GameObject[3];
		var label = new RemainingBomb[3];
		string[] names = { "Bomb", "Light", "Meat" };
		for (int i = 0; i < 3; i++) {
			// Items run down the bar in z: Bomb at 2, Light at 0, Meat at -2. Each ideal position
			// shares its item's place, and each counter label sits one unit to the right.
			item [i] = O (names [i], bar, 0, 0, 2 - 2 * i, true);
			item [i].transform.localScale = Vector3.one * 0.6f;
			ideal [i] = O (names [i] + "IdealPosition", bar, 0, 0, 2 - 2 * i);
			label [i] = O (names [i] + "Lable", bar, 1, 0, 2 - 2 * i).AddComponent<RemainingBomb> ();
			label [i].gameObject.AddComponent<TextMesh> ();
		}
		// Each effect is an inactive child of its item.
		GameObject fireBall = O ("FireBall", item [0], 0, 0, 0, active: false);
		GameObject fireWall = O ("FireWall", item [1], 0, 0, 0, active: false);
		GameObject meatClone = O ("Meat(Clone)", item [2], 0, 0, 0, active: false);
		var wall = fireWall.AddComponent<BoxCollider> ();
		// The fire wall's trigger box is 5 wide and 1.5 deep.
		wall.size = new Vector3 (5, 1, 1.5f);
		wall.isTrigger = true;
		GameObject[] effects = { fireBall, fireWall, meatClone };
		// Every item's touch4 and every ideal position's ResetAfterExpl get all three items and
		// effects. Each item's PowerResetor and each effect's ResetMessage get only that item's
		// own ideal position.
		for (int i = 0; i < 3; i++) {
			var t = item [i].AddComponent<touch4> ();
			t.Bomb = item [0];
			t.FireEffect = fireBall;
			t.BombCounter = label [0].gameObject;
			t.MyLight = item [1];
			t.MyLightEffect = fireWall;
			t.MyLightCounter = label [1].gameObject;
			t.Meat = item [2];
			t.MeatCounter = label [2].gameObject;
			t.MeatClone = meatClone;
			t.cam = Cam;
			item [i].AddComponent<PowerResetor> ().IdealP = ideal [i];
			var r = ideal [i].AddComponent<ResetAfterExpl> ();
			r.BombEffect = fireBall;
			r.Bomb = item [0];
			r.MyLightEffect = fireWall;
			r.MyLight = item [1];
			r.MeatClone = meatClone;
			r.Meat = item [2];
			var m = effects [i].AddComponent<ResetMessage> ();
			m.IdealPosition = ideal [i];
			m.BaseToPlaySound = sound;
			var l = label [i];
			// Every counter gets all three TextMeshes and all three items, not only its own.
			l.BombCounter = label [0].GetComponent<TextMesh> ();
			l.LightCounter = label [1].GetComponent<TextMesh> ();
			l.MeatCounter = label [2].GetComponent<TextMesh> ();
			l.BombToDisable = item [0];
			l.LightToDisable = item [1];
			l.MeatToDisable = item [2];
		}
		var rpa = PowerStation.AddComponent<RightPowerAnimation> ();
		rpa.RightPowerFake = bar;
		rpa.RightPowerReal = Get ("PowerIn");
		rpa.RightPowerReal2 = Get ("PowerOut");

		// The ground: spawn points, the turning triggers and the house.
		GameObject center = O ("ZombieCenter", null, 0, 0, 0, active: false);
		// Spawn points are 1.5 apart at z = 4.5: x = -5.25 + 1.5i, from -5.25 (i = 0) to 5.25 (i =
		// 7).
		var spawns = Enumerable.Range (0, 8).Select (i => O ("Spawn" + i, null, -5.25f + 1.5f * i, 0, 4.5f)).ToArray ();
		// The middle trigger spans the ground across at z = 0. The side triggers run along z at x
		// = -6 and x = 6, and the house strip is at z = -4.
		GameObject mid = Trigger ("MTriger", 0, 0, 11, 0.5f);
		mid.AddComponent<MTriger> ();
		Trigger ("LTriger", -6, 0, 0.5f, 9).AddComponent<LTriger> ();
		Trigger ("RTriger", 6, 0, 0.5f, 9).AddComponent<RTriger> ();
		PlayerLife house = Trigger ("House", 0, -4, 11.4f, 0.5f).AddComponent<PlayerLife> ();

		// Two zombies and a civilian, each with a feet collider that the triggers see.
		string[] people = { "girl1", "man2", "Civiloun1" };
		float[] xs = { 1.5f, -1.5f, -4 }, zs = { 3, 4, 2 };
		var chars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject z = chars [i] = O (people [i], center, xs [i], 0, zs [i]);
			// The two zombies share the tag "Zombies", and the civilian's tag is its own name.
			z.tag = i < 2 ? "Zombies" : people [i];
			// A 180° turn about y faces each character along -z, towards the house.
			z.transform.localEulerAngles = new Vector3 (0, 180, 0);
			// This body collider spans y from 0 to 1, above the triggers' top at -0.05, so only
			// the feet overlap them.
			z.AddComponent<BoxCollider> ().center = new Vector3 (0, 0.5f, 0);
			z.AddComponent<Animation> ();
			var za = z.AddComponent<ZombieAnimation> ();
			za.Speed = 0.5f;
			za.TimeController = 1;
			za.rotationSpeed = 5;
			za.maxDistance = 1;
			za.target = meatClone;
			z.AddComponent<ZombieDeathMSG> ();
			z.AddComponent<ZombieFinished> ();
			var score = z.AddComponent<animationBasedScore> ();
			score.BaseToSound = sound;
			score.Zspeed = za;
			z.AddComponent<ZombieTrigerReset> ().MTriger = mid;
			z.AddComponent<DisableOnPause> ();
			// Only the two zombies get a blood effect.
			if (i < 2)
				z.AddComponent<ZombieBlood> ().BloodParticle = O (people [i] + "Blood", z, 0, 1, 0, active: false);
			GameObject feet = O (people [i] + "Feet", z, 0, 0, 0);
			feet.tag = "ZombiesChar";
			var fc = feet.AddComponent<BoxCollider> ();
			// The feet box spans y from -0.5 to 0, which overlaps the triggers' range of -0.95 to
			// -0.05.
			fc.center = new Vector3 (0, -0.25f, 0);
			fc.size = new Vector3 (0.6f, 0.5f, 0.6f);
			feet.AddComponent<ZombieCharControl> ();
		}
		// The array order fixes the roles: the first two entries are the zombies and the third is
		// the civilian.
		Zombies = chars.Take (2).ToArray ();
		Civilian = chars [2];
		fireWall.AddComponent<KilledByLight> ().ZombieCenter = center;
		var blast = item [0].AddComponent<overlaps> ();
		blast.Bombeffect = fireBall;
		blast.ZombieCenter = center;
		blast.radius = 1.2f;
		O ("Starter", null, 0, 0, 0).AddComponent<PlayAreaStarter> ().ZombieCenter = center;
		ps.ZombieCenter = center;
		GameObject scenery = O ("Scenery", null, 0, -1, 0);
		var lc = scenery.AddComponent<LevelChange> ();
		lc.Level1 = O ("Scenery1", scenery, 0, 0, 0);
		// Only Scenery1 starts active.
		lc.Level2 = O ("Scenery2", scenery, 0, 0, 0, active: false);

		// The HUD: controller with level, score and ball; lives; pause button; power bars; final wave.
		GameObject hud = O ("HUD", null, 0, 2, 0);
		GameObject controller = O ("Controller", hud, 0, 0, 0);
		Controller = controller.AddComponent<LevelFinishTracking> ();
		Controller.LevelString = Text ("LevelText", controller, -3, 4);
		Controller.ScoreText = Text ("ScoreText", controller, 3, 4);
		Controller.LevelBall = O ("Ball", O ("LevelBar", controller, 7, 0, -1), 0, 0, 0);
		// The array starts as five false flags.
		Controller.IncresedPowerOnce = new bool[5];
		Controller.BombToIncrease = label [0].gameObject;
		Controller.LightToIncrese = label [1].gameObject;
		Controller.MeatToIncrease = label [2].gameObject;
		GameObject lives = O ("Lives", hud, 6, 0, 4);
		// The lives sit at local x = 0.5, 1 and 1.5 under the Lives object at x = 6.
		Lives = Enumerable.Range (1, 3).Select (i => O ("Life" + i, lives, i * 0.5f, 0, 0)).ToArray ();
		GameObject pause = Button ("Pause", hud, -7.5f, 3.8f);
		GameObject upper = O ("UpperPower", hud, 0, 0, 0);
		var upa = upper.AddComponent<UpperPowerAnimation> ();
		upa.UpperPowerSetFake = O ("UpperBar", upper, 0, 0.5f, 4);
		upa.UpperPowerSetReal = O ("UpperIn", upper, 0, 0, 4);
		upa.UpperPowerSetReal2 = O ("UpperOut", upper, 0, 0.5f, 4);
		upa.SidePowerFake = O ("SideBar", upper, -9, 0, 0);
		upa.SidePowerReal = O ("SideIn", upper, -8.5f, 0, 0);
		upa.SidePowerReal2 = O ("SideOut", upper, -9, 0, 0);
		GameObject wave = O ("FinalWave", hud, 0, 0, 0);
		var fw = wave.AddComponent<FinalWave> ();
		fw.FinalWaveText = O ("FinalWaveText", wave, -20, 0, 0);
		fw.LeftPosition = O ("WaveLeft", wave, -20, 0, 0);
		fw.RightPosition = O ("WaveRight", wave, 20, 0, 0);

		// The screens, inactive until shown.
		PauseScreen = O ("PauseScreen", hud, 0, 0, 0, active: false);
		LevelComplete = O ("LevelComplete", hud, 0, 0, 0, active: false);
		LevelFailed = O ("LevelFailed", hud, 0, 0, 0, active: false);
		// The three screens are listed for show, which reports them only while active.
		Screens.AddRange (new[] { PauseScreen, LevelComplete, LevelFailed });

		var pss = PauseScreen.AddComponent<PauseScrrenScript> ();
		pss.ControllerCam = controller;
		pss.PauseScreen = PauseScreen;
		pss.ZombieCenter = center;
		pss.MainCam = camera;
		pss.BaseToSound = sound;
		pss.LevelText = Text ("PauseLevel", PauseScreen, -2, 1);
		pss.ScoreText = Text ("PauseScore", PauseScreen, 2, 1);
		string[] pauseButtons = { "HomeP", "Reload", "Resume", "Sound" };
		// This keeps the third button's collider ("Resume", i = 2) for the hardware back handler.
		PauseScreenCollider resume = null;
		for (int i = 0; i < 4; i++) {
			// The four buttons are 3 apart, at x = -4.5, -1.5, 1.5 and 4.5.
			GameObject b = Button (pauseButtons [i], PauseScreen, -4.5f + 3 * i, -3.5f);
			var psc = b.AddComponent<PauseScreenCollider> ();
			psc.PauseScreen = PauseScreen;
			psc.PowerStation = PowerStation;
			psc.MainCam = camera;
			psc.ZombieCenter = center;
			psc.ControllerCam = controller;
			psc.BaseToSound = sound;
			psc.FaderObj = Fader;
			if (i == 2)
				resume = psc;
		}
		// Scenes.All keeps the latest object for a name, and this scene's only "Sound" is the
		// pause button. That is why Get returns it here.
		GameObject soundButton = pss.Soundbtn = Get ("Sound");
		var mat = soundButton.AddComponent<PlayAreaSoundMatChange> ();
		mat.MusicOnMat = new Material (Shader.Find ("MusicOn"));
		mat.MusicOffMat = new Material (Shader.Find ("MusicOff"));
		// This loop has to run after all four buttons exist, because each needs the Sound button
		// built last.
		foreach (string n in pauseButtons)
			Get (n).GetComponent<PauseScreenCollider> ().Soundbtn = soundButton;

		GameObject starCam = O ("StarCam", LevelComplete, 0, 0, 0);
		var stars = starCam.AddComponent<moveto2> ();
		stars.Star1 = O ("Star1", starCam, -2, 0, 0);
		stars.Star2 = O ("Star2", starCam, 0, 0, 0);
		stars.Star3 = O ("Star3", starCam, 2, 0, 0);
		// Each star's target sits one unit further in z than the star.
		stars.Target1 = O ("Target1", starCam, -2, 0, 1);
		stars.Target2 = O ("Target2", starCam, 0, 0, 1);
		stars.Target3 = O ("Target3", starCam, 2, 0, 1);
		stars.ScoreText = Text ("CompleteScore", LevelComplete, 0, -1);
		stars.LevelCompleted = LevelComplete;
		stars.ControllerCam = controller;
		Blinking ("CompleteTitle", LevelComplete);
		var rc = LevelComplete.AddComponent<ResetAfterLevelComplete> ();
		rc.ZombieCenter = center;
		rc.PowerStation = PowerStation;
		rc.LifeBar = house.gameObject;
		rc.Controller = controller;
		rc.StarCam = starCam;
		rc.FireBall = fireBall;
		rc.FireWall = fireWall;
		var hs = LevelComplete.AddComponent<LevelWiseHighScore> ();
		hs.LevelCompleted = LevelComplete;
		hs.OldScoreText = Text ("HighScoreText", LevelComplete, 0, -2);
		LevelComplete.AddComponent<GoToHomeFromLevelCompleted> ();
		string[] completeButtons = { "PreviousLevel", "ReplayLevel", "NextLevel" };
		for (int i = 0; i < 3; i++) {
			// The three buttons sit at x = -3, 0 and 3.
			var lcc = Button (completeButtons [i], LevelComplete, -3 + 3 * i, -3.5f).AddComponent<LevelCompleteCollider> ();
			lcc.LevelCompletedScreen = LevelComplete;
			lcc.ZombieCenter = center;
			lcc.BaseToSound = sound;
			lcc.StarCam = starCam;
			lcc.FaderObj = Fader;
		}

		var rf = LevelFailed.AddComponent<ResetAllAfterLevelFailed> ();
		rf.ZombieCenter = center;
		rf.PowerStation = PowerStation;
		rf.LifeBar = house.gameObject;
		rf.Controller = controller;
		Blinking ("FailedTitle", LevelFailed);
		var go = O ("GameOver", LevelFailed, 0, 0, 0).AddComponent<GameOver> ();
		go.FinalScore = Text ("YourScore", LevelFailed, 0, -1);
		go.HighScore = Text ("BestScore", LevelFailed, 0, -2);
		// The pause button and the two failed-screen buttons share the same PlayAreaColliders
		// wiring.
		foreach (GameObject b in new[] { pause, Button ("Retry", LevelFailed, -3, -3.5f), Button ("Home", LevelFailed, 0, -3.5f) }) {
			var pac = b.AddComponent<PlayAreaColliders> ();
			pac.BaseToSound = sound;
			pac.ZombieCenter = center;
			pac.PauseScreen = PauseScreen;
			pac.ControllerCam = controller;
			pac.FaderObj = Fader;
			pac.LevelFailed = LevelFailed;
		}
		// "More" has a camera of its own (LevelFailedScript casts through it), above the main one.
		GameObject moreCam = O ("MoreCam", LevelFailed, 100, 28, 0);
		moreCam.transform.rotation = Quaternion.Euler (90, 0, 0);
		moreCam.AddComponent<Camera> ();
		var lfs = moreCam.AddComponent<LevelFailedScript> ();
		lfs.LevelFailed = LevelFailed;
		lfs.BaseToSound = sound;
		O ("More", LevelFailed, 103, 20, -3.5f, true);

		var back = O ("Back", null, 0, 0, 0).AddComponent<AndroidHardwareBack> ();
		back.PauseSC = resume;
		// The pause button's PlayAreaColliders exists only because the loop above has already
		// added it.
		back.PlayACollider = pause.GetComponent<PlayAreaColliders> ();
		back.PauseScreenGO = PauseScreen;
		back.PowerStation = PowerStation;
		back.LevelCompletedGO = LevelComplete;
		back.LevelFailedGO = LevelFailed;

		Center = center.AddComponent<TouchToKill> ();
		Center.MainCam = Cam;
		Center.SpawnPoints = spawns;
		Center.LevelFailed = LevelFailed;
		Center.LevelComplete = LevelComplete;
		Center.ControllerCam = controller;
		Center.BaseToSound = sound;
		Center.FaderObj = Fader;
		// There is one entry per level, 11 to 70: n = 1 gives 11 and n = 60 gives 70.
		Center.killToLevelComplete = Enumerable.Range (1, 60).Select (n => 10 + n).ToArray ();
		house.LevelFailed = LevelFailed;
		house.lifeBar = Lives;
		house.FaderObj = Fader;
		house.ZombieCenter = center;
		house.UPA = upa;
	}
}
