// Does the engine's part of a scene load: builds the gameplay scene in code (engine scenes are not written;
// the art is blank placeholders), wired as the scripts expect, and clicks its buttons as Unity's UI does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
	public GameObject horse, healthbar, tutorial, pauseMenu, gameOver, videoButton, jump, pause, mech;
	public GameObject[] patches = new GameObject[2];
	public GameObject[][] hurdleSets = new GameObject[2][];
	public Text score, coins, gameOverScore, gameOverCoins, gameOverHiScore;
	public Image blur;
	public SmoothFollowCSharp follow;
	/// <summary>
	/// Maps each command to the object whose activeInHierarchy decides whether Click works, and to
	/// the listener it calls; "boost down" and "boost up" share the boost object.
	/// </summary>
	public Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

	public GameScene()
	{
		// Clears objects, coroutines, touching pairs, time and input first, so a new scene doesn't
		// run beside an earlier one's objects.
		Engine.Reset();
		foreach (var sound in new[] { "GPSound", "trotting", "btnClick", "coinGetSound" })
			Make(sound, null, 0, 0, 0).AddComponent<AudioSource>();

		GameObject hud = Make("HUD", null, 0, 0, 0);
		score = Make("score", hud, 0, 0, 0).AddComponent<Text>();
		coins = Make("cointext", hud, 0, 0, 0).AddComponent<Text>();
		healthbar = Make("healthbar", hud, 0, 0, 0);
		blur = Make("blur", hud, 0, 0, 0).AddComponent<Image>();
		blur.enabled = false;
		Make("coinTarget", hud, 700, 440, 0);
		jump = Make("jump", hud, 0, 0, 0);
		pause = Make("pause", hud, 0, 0, 0);
		GameObject boost = Make("boost", hud, 0, 0, 0);
		videoButton = Make("video", hud, 0, 0, 0);
		// Starts hidden, so Click("video") returns false until something activates it.
		videoButton.SetActive(false);
		var video = hud.AddComponent<VideoButtonScript>();
		video.VideoButton = videoButton;
		tutorial = Make("tutorial", hud, 0, 0, 0);
		hud.AddComponent<TotrialScriptHandler>().totrial = tutorial;
		pauseMenu = Make("PauseMenu", hud, 0, 0, 0);
		GameObject resume = Make("resume", pauseMenu, 0, 0, 0);
		// Deactivated after resume is made: resume is then hidden through its parent, so "resume"
		// can't be clicked until the pause menu shows.
		pauseMenu.SetActive(false);
		var pauseButtons = hud.AddComponent<PauseMenuButtons>();
		pauseButtons.PauseObj = pauseMenu;
		gameOver = Make("GameOver", hud, 0, 0, 0);
		gameOverScore = Make("GameOverScore", gameOver, 0, 0, 0).AddComponent<Text>();
		gameOverCoins = Make("GameOverCoins", gameOver, 0, 0, 0).AddComponent<Text>();
		gameOverHiScore = Make("GameOverHiScore", gameOver, 0, 0, 0).AddComponent<Text>();
		gameOver.SetActive(false);
		// Parented to HUD, not to GameOver, so this script stays active while the game-over panel
		// is hidden.
		var gameOverScript = Make("GameOverScriptHandler", hud, 0, 0, 0).AddComponent<GameOverScript>();
		gameOverScript.score = gameOverScore;
		gameOverScript.coins = gameOverCoins;
		gameOverScript.hiscore = gameOverHiScore;

		GameObject analytics = Make("Analytics", null, 0, 0, 0);
		analytics.AddComponent<sessionLength>().googleAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();

		// Patch 1 under the horse, patch 0 ahead: each with a ScrollDetector across the track, two hurdle sets and a coin.
		for (int p = 0; p < 2; p++)
		{
			// Both patches share x 269.8733 and y; patch 0 is 259.22 further along z, so each
			// child of patch 0 lies that far beyond its twin.
			GameObject patch = patches[p] = Make("Patch" + p, null, 269.8733f, 13.86724f, p == 0 ? 259.22f : 0);
			// World x 269.8733 + 7.33 = 277.2033 lines the trigger up with the horse at 277.2;
			// being 1 deep, it meets the horse's 3-deep box only when their z values are within 2,
			// not at the start (10 apart in patch 1).
			Box(Make("ScrollDetector", patch, 7.33f, 0, 0), new Vector3(), new Vector3(12, 20, 1), true);
			hurdleSets[p] = new GameObject[2];
			for (int s = 0; s < 2; s++)
			{
				GameObject set = hurdleSets[p][s] = Make("Hurdles" + s, patch, 0, 0, 0);
				// Set 0's hurdle stands at local z 60 and set 1's at 80; in patch 0 that is world
				// z 319.22 and 339.22.
				GameObject hurdle = Make("Hurdle", set, 7.33f, 0, 60 + 20 * s);
				hurdle.tag = "Hurdle";
				Box(hurdle, new Vector3(0, 0.6f, 0), new Vector3(5, 1.2f, 0.5f), false);
				hurdle.AddComponent<HurdleLogic>();
				// Only set 0 starts active; a hidden set's collider is skipped, since the physics
				// step takes boxes of active objects only.
				set.SetActive(s == 0);
			}
			// Each coin sits 60 behind its patch origin and 1 up: world z -60 in patch 1, 199.22
			// in patch 0.
			GameObject coin = Make("Coin", patch, 7.33f, 1, -60);
			coin.AddComponent<MeshRenderer>();
			coin.AddComponent<rotateCoin>();
			Box(coin, new Vector3(), new Vector3(1, 1, 1), true);
		}

		horse = Make("Horse_Prefab", null, 277.2f, 13.86724f, 10);
		horse.tag = "MyHorse";
		GameObject model = Make("HorseModel", horse, 0, 0, 0);
		Make("Arab_HorseB1", model, 0, 0, 0).AddComponent<SkinnedMeshRenderer>();
		Make("Jokey_01:polySurface1", model, 0, 0, 0).AddComponent<SkinnedMeshRenderer>();
		horse.AddComponent<CharacterController>();
		// This BoxCollider, not the CharacterController, is what the physics step checks against
		// hurdles, coins and detectors.
		Box(horse, new Vector3(0, 1, 0), new Vector3(1, 2, 3), false);
		horse.AddComponent<Animation>().Play("horse_galloping");
		horse.AddComponent<CharacterMotor>();
		var player = horse.AddComponent<PlayerClickListener>();
		player.speed = 20;
		player.scoreText = score;
		player.PauseObject = pauseMenu;
		player.GameOverObj = gameOver;
		player.jump = jump;
		player.pause = pause;
		horse.AddComponent<parallexScrolling>().TestEnviroment = new[]
		{
			new Enviroment { Patch = patches[0], TestHurdles = hurdleSets[0] },
			new Enviroment { Patch = patches[1], TestHurdles = hurdleSets[1] },
		};

		GameObject camera = Make("Camera", null, 277.2f, 15.4f, 4);
		follow = camera.AddComponent<SmoothFollowCSharp>();
		follow.target = horse.transform;
		camera.AddComponent<ScreenShotScript>();

		// Centre (-650, -95.86, 1000) and size 2000 x 2 x 1800 span x -1650 to 350 and z 100 to
		// 1900, top at y -94.85542, where the mech starts; layer 9 is found by a Raycast masked
		// with 1 << 9.
		GameObject terrain = Make("Terrain", null, -650, -95.85542f, 1000);
		terrain.tag = "Terrain";
		terrain.layer = 9;
		Box(terrain, new Vector3(), new Vector3(2000, 2, 1800), false);
		mech = Make("Mech", null, 289.939f, -94.85542f, 1748.9f);
		mech.AddComponent<MovementAI>().speed = 20;
		mech.AddComponent<GravityScript>();

		buttons["jump"] = (jump, player.JumpButtonClickListener);
		buttons["pause"] = (pause, player.PauseButtonClickListener);
		buttons["resume"] = (resume, pauseButtons.Resume);
		buttons["video"] = (videoButton, video.VideoButtonClicked);
		buttons["boost down"] = (boost, player.BoostButtonClickedDown);
		buttons["boost up"] = (boost, player.BoostButtonClickedUp);
		// One frame runs Awake, Start, physics and Update before any command, so time starts at
		// 1/60 s.
		Engine.Frame();
	}

	// A hidden button can't be clicked.
	public bool Click(string button)
	{
		// An unknown name throws from the dictionary indexer, which is why Program checks
		// ContainsKey first.
		if (!buttons[button].button.activeInHierarchy)
			return false;
		// The listener runs at once, outside any frame; its effect on Update shows only at the
		// next wait or key.
		buttons[button].click();
		return true;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		var g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static void Box(GameObject g, Vector3 center, Vector3 size, bool trigger)
	{
		var box = g.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}
}
