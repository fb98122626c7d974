/*
 * Each test builds a fresh gameplay scene for horse 0 and drives it through Engine frames, then
 * checks the score, health, track patches, ads, sounds and HUD that the scene's scripts produce.
 * Buttons are pressed with scene.Click, and RideTo moves the horse along the track by setting its
 * position. StaticVariables, the AdmobAd singleton, PlayerPrefs and Advertisement.shown outlive a
 * test, so the constructor resets the horse and the ad list, and some tests read a baseline first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One job a test, through the gameplay scene that the example builds, and frames.
public class GameTests
{
	GameScene scene;
	Transform horse;
	Animation animation;

	public GameTests()
	{
		// HorseID 0 is the horse whose full health is 10; ScriptTests changes HorseID, so it is
		// set back here.
		StaticVariables.HorseID = 0;
		// The singleton's list keeps every ad asked for since the process began, unless it is
		// cleared here.
		AdmobAd.Instance().asked.Clear();
		scene = new GameScene();
		horse = scene.horse.transform;
		animation = scene.horse.GetComponent<Animation>();
	}

	static bool Playing(string sound)
	{
		return GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;
	}

	void RideTo(float z)
	{
		// The x and height are where the race starts, so a test can put the horse just short of a
		// hurdle, coin or scroll detector.
		horse.position = new Vector3(277.2f, 13.86724f, z);
	}

	[Fact]
	public void RaceStartsWithMusicFullHealthABannerAndFivePointsEveryThirdOfASecond()
	{
		Assert.True(Playing("GPSound") && Playing("trotting"));
		Assert.Equal(10, StaticVariables.mHealth);
		Assert.Equal(new[] { "banner SmartBanner Top" }, AdmobAd.Instance().asked);
		Assert.Equal("5", scene.score.text);
		Engine.Run(1);
		// Points come every third of a second: the 5 shown at the start plus three ticks of 5 in
		// one second gives 20.
		Assert.Equal("20", scene.score.text);
		Assert.Equal("0", scene.coins.text);
		Assert.Equal(1, scene.healthbar.transform.localScale.x);
		// Normal speed is 20 units a second (10 per half second in the boost test), so z 30.33
		// puts the start near 10.33.
		Assert.Equal(30.33, horse.position.z, 0.01);
		Assert.True(animation.IsPlaying("horse_galloping"));
	}

	[Fact]
	public void TiltTurnsTheHorseWhichKeepsToTheTrack()
	{
		Input.acceleration = new Vector3(0.25f, 0, 0);
		Engine.Frame();
		// A tilt of 0.25 yaws the horse 5.5 degrees toward lower x, which eulerAngles gives in
		// 0..360 as 354.5.
		Assert.Equal(360 - 5.5, horse.eulerAngles.y, 0.01);
		Assert.True(horse.position.x < 277.2f);
		Engine.Run(1);
		// After a second of steering, x holds an exact value, the track's edge, and the stronger
		// opposite tilt reaches the other edge at 279.0398.
		Assert.Equal(275.3727f, horse.position.x);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Run(1.2f);
		Assert.Equal(279.0398f, horse.position.x);
	}

	[Fact]
	public void JumpLiftsTheHorseOverAHurdleAndBringsItDown()
	{
		RideTo(50);
		// Click answers false when the button can't be pressed, as the video test relies on.
		Assert.True(scene.Click("jump"));
		Assert.True(animation.IsPlaying("horse_jump"));
		Assert.Equal(2, animation["horse_jump"].speed);
		Assert.False(Playing("trotting"));
		Engine.Run(0.5f);
		// CharacterMotor lifts at 8 units a second while the jump is held, so half a second raises
		// y by 4; it then comes down at that speed and stops at its starting height.
		Assert.Equal(13.86724 + 4, horse.position.y, 0.01);
		Engine.Run(1);
		Assert.Equal(13.86724, horse.position.y, 0.001);
		// Going from z 50 at 20 a second, 1.5 s takes the horse past the hurdle, and health still
		// at 10 shows it cleared it.
		Assert.True(horse.position.z > 70);
		Assert.Equal(10, StaticVariables.mHealth);
		Assert.True(animation.IsPlaying("horse_galloping") && Playing("trotting"));
	}

	[Fact]
	public void BoostShowsTheBlurAndDoublesTheDistanceWhileHeld()
	{
		scene.Click("boost down");
		Assert.True(scene.blur.enabled);
		float z = horse.position.z;
		Engine.Run(0.5f);
		// Boost doubles the speed to 20 units per half second, against 10 once released.
		Assert.Equal(20, horse.position.z - z, 0.01);
		scene.Click("boost up");
		Assert.False(scene.blur.enabled);
		z = horse.position.z;
		Engine.Run(0.5f);
		Assert.Equal(10, horse.position.z - z, 0.01);
	}

	[Fact]
	public void PauseStopsTimeAndScoreUntilResumed()
	{
		// Half a second passes first, so the time and score have moved off their start values
		// before the pause holds them.
		Engine.Run(0.5f);
		Assert.True(scene.Click("pause"));
		float time = Time.timeSinceLevelLoad, z = horse.position.z;
		string score = scene.score.text;
		Engine.Run(1);
		Assert.Equal(time, Time.timeSinceLevelLoad);
		Assert.Equal(score, scene.score.text);
		Assert.Equal(z, horse.position.z);
		Assert.True(scene.pauseMenu.activeSelf);
		Assert.False(Playing("trotting"));
		Assert.Contains("interstitial", AdmobAd.Instance().asked);
		Assert.True(scene.Click("resume"));
		Assert.False(scene.pauseMenu.activeSelf);
		Engine.Run(1);
		// Game time picks up where it stopped, so after resuming it is one second later, not two.
		Assert.Equal(time + 1, Time.timeSinceLevelLoad, 0.01);
		Assert.NotEqual(score, scene.score.text);
	}

	[Fact]
	public void HurdleHitCostsTwoHealthPushesTheHorseOnAndTheHurdleComesBack()
	{
		// This is the first hurdle of the second patch's first set; the test knocks it aside by
		// hand to check that it is put back.
		Transform hurdle = scene.hurdleSets[1][0].transform.GetChild(0);
		Renderer rider = GameObject.Find("Jokey_01:polySurface1").GetComponent<SkinnedMeshRenderer>();
		RideTo(57);
		// Frames are run one at a time, at most 30, until the hit, so the position is read right
		// after the hit.
		for (int frame = 0; frame < 30 && StaticVariables.mHealth == 10; frame++)
			Engine.Frame();
		Assert.Equal(8, StaticVariables.mHealth);
		Assert.InRange(horse.position.z, 62.7f, 63.1f);
		Assert.False(rider.enabled);
		hurdle.localPosition = new Vector3(7.33f, -1, 62);
		hurdle.localEulerAngles = new Vector3(80, 0, 0);
		Engine.Run(1);
		Assert.True(rider.enabled);
		// The health bar scales as health over 10, so 8 gives 0.8.
		Assert.Equal(0.8f, scene.healthbar.transform.localScale.x);
		Engine.Run(2.05f);
		// About 3 s after the hit the hurdle is back at local z 60, upright.
		Assert.Equal(60, hurdle.localPosition.z);
		Assert.Equal(0, hurdle.localEulerAngles.x);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(999999)]
	public void GameOverStopsTheHorseAndShowsScoreCoinsAndHiScore(int hiScore)
	{
		// PlayerPrefs lives in a file between runs, so the stored high score is set first: with 0
		// the run's score becomes the high score, and with 999999 the stored one stays.
		PlayerPrefs.SetInt("NewHiScore", hiScore);
		// With two health, the hit from the hurdle ahead of z 57, costing 2, ends the race.
		StaticVariables.mHealth = 2;
		RideTo(57);
		Engine.Run(0.2f);
		Assert.True(animation.IsPlaying("horse_death"));
		Assert.False(scene.follow.enabled);
		Engine.Run(1);
		float z = horse.position.z;
		string score = scene.score.text;
		Engine.Run(1);
		Assert.Equal(z, horse.position.z);
		Assert.Equal(score, scene.score.text);
		Assert.True(scene.gameOver.activeSelf);
		Assert.False(scene.jump.activeSelf || scene.pause.activeSelf);
		Assert.Equal(score, scene.gameOverScore.text);
		Assert.Equal("0", scene.gameOverCoins.text);
		Assert.Equal(System.Math.Max(hiScore, StaticVariables.mScore) + "", scene.gameOverHiScore.text);
		Assert.Contains("interstitial", AdmobAd.Instance().asked);
	}

	[Fact]
	public void CoinPickupScoresAndFliesToTheHudThenTheCoinComesBack()
	{
		Renderer coin = scene.patches[0].transform.GetChild(3).GetComponent<MeshRenderer>();
		RideTo(197);
		Engine.Run(0.1f);
		// 15 is the starting 5 plus 10 for the coin; 0.1 s is too short for the next
		// third-of-a-second tick.
		Assert.Equal(15, StaticVariables.mScore);
		Assert.Equal("1", scene.coins.text);
		Assert.True(Playing("coinGetSound"));
		Assert.False(coin.enabled);
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Engine.Run(0.5f);
		Vector3 flying = GameObject.Find("goldcoin(Clone)").transform.localPosition;
		// Within half a second the copied coin has flown to within 5 units (25 squared) of the
		// local point 700, 440.
		Assert.True((flying - new Vector3(700, 440, 0)).sqrMagnitude < 25);
		Engine.Run(1);
		Assert.Null(GameObject.Find("goldcoin(Clone)"));
		Engine.Run(2);
		// The picked coin's renderer is back within 3.6 s of the pickup.
		Assert.True(coin.enabled);
	}

	[Fact]
	public void VideoButtonShowsBelowSixHealthAndRestoresItButNotAtGameOver()
	{
		int shown = Advertisement.shown;
		// At full health the button is hidden, so Click answers false.
		Assert.False(scene.Click("video"));
		StaticVariables.mHealth = 4;
		Engine.Frame();
		Assert.True(scene.Click("video"));
		Assert.Equal(shown + 1, Advertisement.shown);
		Assert.Equal(10, StaticVariables.mHealth);
		Assert.False(scene.videoButton.activeSelf);
		StaticVariables.mHealth = 4;
		scene.gameOver.SetActive(true);
		Engine.Frame();
		// At game over the button stays hidden even with health under 6.
		Assert.False(scene.videoButton.activeSelf);
	}

	[Fact]
	public void EachScrollDetectorMovesTheOtherPatchAheadSwitchingHurdlesFromTheSecondPass()
	{
		Transform patch0 = scene.patches[0].transform, patch1 = scene.patches[1].transform;
		RideTo(255);
		Engine.Run(0.5f);
		// Patches are 259.22 long: patch 1 jumps from 0 two lengths ahead to 518.44, and each
		// later pass adds a length, 777.66 then 1036.88.
		Assert.Equal(518.44, patch1.position.z, 0.01);
		Assert.True(scene.hurdleSets[1][0].activeSelf);
		RideTo(514);
		Engine.Run(0.5f);
		Assert.Equal(777.66, patch0.position.z, 0.01);
		// From the second pass on, a moved patch shows its second hurdle set instead of its first.
		Assert.False(scene.hurdleSets[0][0].activeSelf);
		Assert.True(scene.hurdleSets[0][1].activeSelf);
		RideTo(773);
		Engine.Run(0.5f);
		Assert.Equal(1036.88, patch1.position.z, 0.01);
		Assert.True(scene.hurdleSets[1][1].activeSelf);
	}
}
