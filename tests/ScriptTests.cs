/*
 * Each test puts the few GameObjects one script needs into a scene emptied by Engine.Reset, runs
 * frames and checks what the script did. Engine, Input, Screen, PlayerPrefs and StaticVariables
 * are static, so the tests run one at a time, and PlayerPrefs, kept in a file, outlives both the
 * reset and the process. The frame counts here take a frame as a sixtieth of a second: 183 frames
 * for 3.05 s, and 30 * 60 frames for 30 s.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts that stand on their own, each on the few objects it needs, from an empty scene.
public class ScriptTests
{
	public ScriptTests()
	{
		Engine.Reset();
	}

	[Fact]
	public void TimerTogglesEverySetDurationAndLeavesPausedTimeOut()
	{
		var timer = new GameObject("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		timer.StartTimer();
		int toggles = 0;
		// 183 frames is 3.05 s, so the one-second timer toggles at 1, 2 and 3 s, and Toggle is
		// asked once a frame.
		for (int frame = 0; frame < 183; frame++)
		{
			Engine.Frame();
			if (timer.Toggle())
				toggles++;
		}
		Assert.Equal(3, toggles);
		timer.pause();
		Engine.Run(2);
		timer.resume();
		Engine.Run(1);
		// The 2 s spent paused don't count: 3.05 + 1 gives 4.05 s, and GetElapsedTime gives the
		// whole seconds, 4.
		Assert.Equal(4.05, timer.GetElapsedSeconds(), 0.02);
		Assert.Equal(4, timer.GetElapsedTime());
	}

	[Fact]
	public void UtilsScaleDesignUnitsAndMultiresObjectsToTheScreen()
	{
		// This is twice the stub's 800×480, so the design units double: 400 gives 800 and 240
		// gives 480.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.Equal(800, Utils.getX(400), 0.001);
		Assert.Equal(480, Utils.getY(240), 0.001);
		Transform button = new GameObject("Button").transform;
		button.localScale = new Vector3(3, 1, 1);
		button.localPosition = new Vector3(30, 5, 0);
		Utils.makeMultiresObject(button);
		// The x scale and x position are multiplied by 10/9 (3 gives 3.333, 30 gives 33.33), while
		// y is left alone.
		Assert.Equal(3 * 10 / 9f, button.localScale.x, 0.001);
		Assert.Equal(30 * 10 / 9f, button.localPosition.x, 0.001);
		Assert.Equal(5, button.localPosition.y);
	}

	[Fact]
	public void ResetSetsHealthByHorseAndCashIsATenthOfTheScore()
	{
		// Health is ten times one more than the horse id, and reset also sets the score back to 0.
		foreach (var (horse, health) in new[] { (1, 20f), (2, 30f), (3, 40f), (4, 50f) })
		{
			StaticVariables.HorseID = horse;
			StaticVariables.mScore = 75;
			StaticVariables.reset();
			Assert.Equal(health, StaticVariables.mHealth);
			Assert.Equal(0, StaticVariables.mScore);
		}
		StaticVariables.HorseID = 0;
		StaticVariables.mScore = 1234;
		// Cash is a tenth of the score, rounded down, so 1234 gives 123.
		Assert.Equal(123, new GameObject("Horse_Prefab").AddComponent<PlayerClickListener>().CalculateCash());
	}

	[Fact]
	public void MechWalksItsPathInTurnLoopsAndRepositions()
	{
		var path = new[] { new Vector3(289.939f, -94.85542f, 1748.9f), new Vector3(-1587.784f, -94.85542f, 1449.037f),
			new Vector3(-1587.784f, -94.85542f, 228.8441f), new Vector3(-899.2123f, -94.85542f, 1033.868f) };
		var mech = new GameObject("Mech");
		mech.transform.position = path[0];
		var ai = mech.AddComponent<MovementAI>();
		ai.speed = 200;
		var reached = new List<int>();
		// The legs are about 1902, 1220, 1059 and 1388 units long, 5569 in all, or 27.8 s at speed
		// 200, so one lap fits in the 30 s but the next leg back to point 1 does not.
		for (int frame = 0; frame < 30 * 60; frame++)
		{
			Engine.Frame();
			// A waypoint counts as reached within 2 units (squared distance 4), and a point
			// repeated in a row is recorded once.
			int near = Array.FindIndex(path, p => (p - mech.transform.position).sqrMagnitude <= 4);
			if (near >= 0 && (reached.Count == 0 || reached[reached.Count - 1] != near))
				reached.Add(near);
		}
		Assert.Equal(new[] { 1, 2, 3, 0 }, reached);
		ai.dead = true;
		// On a dead mech, Reposition puts it at the third waypoint's x and z and clears dead.
		ai.Reposition();
		Assert.Equal(path[2].x, mech.transform.position.x);
		Assert.Equal(path[2].z, mech.transform.position.z);
		Assert.False(ai.dead);
	}

	[Fact]
	public void TutorialHidesTwoSecondsAfterTheStart()
	{
		var tutorial = new GameObject("tutorial");
		new GameObject("HUD").AddComponent<TotrialScriptHandler>().totrial = tutorial;
		Engine.Run(1.9f);
		Assert.True(tutorial.activeSelf);
		Engine.Run(0.2f);
		Assert.False(tutorial.activeSelf);
	}

	[Fact]
	public void KeyFSavesNumberedScreenshotsAtTwiceTheScreenSizeAcrossRuns()
	{
		// The saved counter is 6, so the two runs write Image7 and Image8; the Engine.Reset
		// between runs shows that the counter lives in the PlayerPrefs file.
		PlayerPrefs.SetInt("ImageName", 6);
		for (int image = 7; image <= 8; image++)
		{
			Engine.Reset();
			// Deleting the file first means only a new write can make the read succeed.
			File.Delete("Image" + image + ".png");
			new GameObject("Camera").AddComponent<ScreenShotScript>();
			Engine.Frame();
			Input.Press(KeyCode.F);
			Engine.Frame();
			byte[] png = File.ReadAllBytes("Image" + image + ".png");
			// A PNG's width and height are big-endian 32-bit values at bytes 16 and 20, after the
			// 8-byte signature and the IHDR chunk's length and type.
			Assert.Equal(1600, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
			Assert.Equal(960, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
		}
	}

	[Fact]
	public void CameraFollowsBehindAndAboveUntilDisabled()
	{
		var horse = new GameObject("Horse_Prefab");
		horse.transform.position = new Vector3(0, 0, 50);
		var camera = new GameObject("Camera");
		camera.AddComponent<SmoothFollowCSharp>().target = horse.transform;
		Engine.Frame();
		// After one frame the camera has risen only 0.05, so it eases toward its place instead of
		// jumping there.
		Assert.Equal(0.05, camera.transform.position.y, 0.001);
		Engine.Run(3);
		Vector3 at = camera.transform.position;
		// After 3 s it rests 6 behind the horse's z 50 and 1.5 above it.
		Assert.Equal(44, at.z, 0.01);
		Assert.Equal(1.5, at.y, 0.01);
		camera.SendMessage("DisableSelf");
		horse.transform.position = new Vector3(0, 0, 100);
		Engine.Run(1);
		// Once DisableSelf is handled, the camera stays put while the horse moves 50 ahead.
		Assert.Equal(at.z, camera.transform.position.z);
	}

	[Fact]
	public void SessionStartsAndGamePlayScreenIsLogged()
	{
		var analytics = new GameObject("Analytics");
		var google = analytics.AddComponent<GoogleAnalyticsV3>();
		analytics.AddComponent<sessionLength>().googleAnalytics = google;
		Engine.Frame();
		Assert.Equal(new[] { "session start", "screen GamePlay" }, google.hits);
	}

	[Fact]
	public void GravityDropsOntoTheTerrainKeepsToItsSurfaceAndFallsOverNothing()
	{
		var terrain = new GameObject("Terrain") { tag = "Terrain", layer = 9 };
		terrain.AddComponent<BoxCollider>().size = new Vector3(100, 2, 100);
		var rock = new GameObject("Rock");
		rock.transform.position = new Vector3(0, 6, 0);
		rock.AddComponent<GravityScript>();
		var stone = new GameObject("Stone");
		stone.transform.position = new Vector3(200, 6, 0);
		stone.AddComponent<GravityScript>();
		Engine.Run(0.2f);
		// Falling runs at a steady 15 units a second: 6 − 15 × 0.2 = 3, and the stone, past the
		// box's edge at x 200, ends at 6 − 15 × 1.2 = −12.
		Assert.Equal(3, rock.transform.position.y, 0.01);
		Engine.Run(1);
		// The 2-high box centred at the origin has its top at y 1, and the rock settles just above
		// it.
		Assert.InRange(rock.transform.position.y, 1, 1.5f);
		Assert.Equal(6 - 15 * 1.2, stone.transform.position.y, 0.01);
		terrain.transform.position = new Vector3(0, 3, 0);
		Engine.Run(1);
		// Raising the terrain by 3 puts its top at 4, and the rock climbs back onto it.
		Assert.InRange(rock.transform.position.y, 4, 4.5f);
	}

	[Fact]
	public void MenuTrackLeapfrogsItsTwoPatchesOncePerPass()
	{
		var patches = new GameObject[2];
		for (int p = 0; p < 2; p++)
		{
			patches[p] = new GameObject("Patch" + p);
			patches[p].transform.position = new Vector3(269.8733f, 13.86724f, p == 0 ? 259.22f : 0);
			var detector = new GameObject("ScrollDetector");
			detector.transform.parent = patches[p].transform;
			detector.AddComponent<BoxCollider>().isTrigger = true;
		}
		var rider = new GameObject("Rider");
		rider.AddComponent<BoxCollider>();
		rider.AddComponent<MainMenuParallex>().Enviroment = patches;
		// The rider crosses the detector at 259.22, backs off to 250 and crosses again, yet patch
		// 1 moves ahead only once.
		foreach (float z in new[] { 259.22f, 250, 259.22f })
		{
			rider.transform.position = new Vector3(269.8733f, 13.86724f, z);
			Engine.Run(0.1f);
		}
		Assert.Equal(518.44f, patches[1].transform.position.z, 0.01);
		rider.transform.position = new Vector3(269.8733f, 13.86724f, 518.44f);
		Engine.Run(0.1f);
		// At 518.44 it is patch 0's turn to move ahead, to 777.66, while patch 1 stays.
		Assert.Equal(777.66f, patches[0].transform.position.z, 0.01);
		Assert.Equal(518.44f, patches[1].transform.position.z, 0.01);
	}
}
