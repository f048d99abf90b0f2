/*
 * Drives the game's scripts through the Engine host with xunit: each test loads a level by name,
 * steps frames or seconds of game time, feeds clicks and taps, then checks scene objects, drawn
 * GUI labels, the scripts' statics, encrypted prefs and the social platform. The constructor
 * resets the shared statics and runs the splash, so each test starts from the same prefs keys. The
 * helpers gather components across Engine.Objects, pick objects by tag prefix, read label texts
 * from Engine.Shown, and turn world positions into screen clicks. Tests that load GameOver alone
 * put a skin into LevelConfig's static by hand first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	// Each test starts as the program does, from the splash, which sets the prefs keys.
	public GameTests() {
		// BuildScene tells the host how to build each level by name. The resets after it undo what
		// an earlier test may have left: a quit flag, a stopped time scale and the points-label
		// flag set by a hit.
		Engine.BuildScene = Scenes.Build;
		Engine.HasQuit = false;
		Time.timeScale = 1;
		ShurikenCollision.IsPointsLabelMoveEnded = false;
		Load("Splash");
		Engine.Frame();
	}

	static void Load(string level) {
		// The frame after the load request means callers see the scene after one step of the host,
		// not before it.
		Application.LoadLevel(level);
		Engine.Frame();
	}

	// The level with its spawners idle, so that only a test's own balloons fly.
	static void Quiet(string level) {
		Load(level);
		// The spawners are disabled right after the load, so they add no balloons during the
		// frames the test runs.
		foreach (BalloonInit spawner in All<BalloonInit>()) spawner.enabled = false;
	}

	/// <summary>
	/// Scans every object the host holds and keeps the first component of type T on each. Objects
	/// without one are dropped; Find then throws through First if none exist.
	/// </summary>
	static T[] All<T>() where T : Component { return Engine.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray(); }
	static T Find<T>() where T : Component { return All<T>().First(); }
	/// <summary>
	/// The match is on a prefix, so "Balloon" takes Balloon100, BalloonTimer, BalloonShuriken and
	/// the rest.
	/// </summary>
	static GameObject[] Tagged(string prefix) { return Engine.Objects.Where(g => g.tag.StartsWith(prefix)).ToArray(); }
	static string[] Labels() { return Engine.Shown.Select(d => d.Text).ToArray(); }

	static void Press(string button) {
		// The last matching button wins when a label is drawn more than once. GUI rects count y
		// from the top while clicks count from the bottom. Example: a rect at y 100 with height 40
		// on a 600 px screen is clicked at y 600 - 100 - 20 = 480.
		Rect r = Engine.Shown.Last(d => d.Kind == "button" && d.Text == button).Rect;
		Engine.Click(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
	}

	// A balloon from the level's own spawner, x units across at depth 45.
	static GameObject Balloon(string tag, float x = 5) {
		// The prefab comes from the first spawner whose prefab carries the tag, so the balloon has
		// the level's own components; First throws if no spawner has it.
		GameObject prefab = All<BalloonInit>().First(s => s.BalloonPrefab.tag == tag).BalloonPrefab;
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, 45), Quaternion.identity);
	}

	// Clicks so that ShurikenShoot's 15 px outward and 10 px up land on the target.
	static void Shoot(GameObject target) {
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		// Outward means away from the screen centre. Example on a 1024 px wide screen: a target at
		// x 700 is clicked at x 685 and 10 px lower, because 685 is still at or right of 512.
		Engine.Click(p.x - 15 >= Screen.width / 2 ? p.x - 15 : p.x + 15, p.y - 10);
	}

	[Fact]
	public void SplashSetsTheKeysAndLoadsMainMenuAfterSplashTime() {
		// The keys are cleared first, so the check below proves that the splash set them again.
		EncryptedPlayerPrefs.keys = null;
		Load("Splash");
		Engine.Run(0.5f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.NotNull(EncryptedPlayerPrefs.keys);
		// Half a second in, the splash is still loaded; SplashTime more seconds move it to the
		// main menu.
		Engine.Run(Find<TimerSplashScreen>().SplashTime);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BalloonsSpawnPastTheRightEdgeWithWhiteLabels() {
		Load("LevelTimer");
		BalloonInit spawner = Find<BalloonInit>();
		while (Tagged("Balloon").Length < 2) Engine.Frame();
		foreach (GameObject balloon in Tagged("Balloon")) {
			Vector3 p = Camera.main.WorldToScreenPoint(balloon.transform.position);
			// An x of about 1.05 of the screen width puts the spawn just past the right edge. The
			// y is a fraction of the height within the spawner's range, and the screen z lies
			// within its depth range.
			Assert.InRange(p.x / Screen.width, 1.049f, 1.051f);
			Assert.InRange(p.y / Screen.height, spawner.min_y, spawner.max_y);
			Assert.InRange(p.z, spawner.depth_min, spawner.depth_max);
			Assert.Equal(Color.white, ((TextMesh)balloon.GetComponentInChildren(typeof(TextMesh))).color);
		}
	}

	[Fact]
	public void BalloonsDriftLeftAndAreRemovedPastTheBound() {
		Load("LevelTimer");
		while (Tagged("Balloon").Length == 0) Engine.Frame();
		GameObject balloon = Tagged("Balloon")[0];
		float x = balloon.transform.position.x;
		Engine.Run(1);
		Assert.True(balloon.transform.position.x < x);
		Engine.Run(12);
		// After 12 more seconds the balloon has been destroyed, which its implicit bool reports as
		// false.
		Assert.False(balloon);
	}

	[Fact]
	public void AClickOrDoubleTapThrowsAStarAlongTheRayUntilTheTimerEnds() {
		Quiet("LevelProgressiveEasy");
		Engine.Click(700, 400);
		Assert.Equal(9, ShurikenShoot.ShurikenQty);
		Assert.Equal(1, ShurikenShoot.ShurikenFired);
		Vector3 velocity = Tagged("Shuriken").Single().rigidbody.velocity;
		// The star's velocity along the ray through the click point, moved 15 px out and 10 px up,
		// is about 500. So the star flies along that ray at that speed.
		Assert.InRange(Vector3.Dot(velocity, Camera.main.ScreenPointToRay(new Vector3(715, 410, 0)).direction), 499, 501);
		Engine.Tap(200, 300);
		Assert.Equal(2, ShurikenShoot.ShurikenFired);
		// A StartTime of 0 ends the timer on the next frame; after that a click throws nothing.
		Find<Timer>().StartTime = 0;
		Engine.Frame();
		Engine.Click(700, 400);
		Assert.Equal(2, ShurikenShoot.ShurikenFired);
	}

	[Fact]
	public void OutOfStarsInLevelTimerGoesToGameOver() {
		Quiet("LevelTimer");
		Engine.Frame();
		ShurikenShoot.ShurikenQty = 0;
		// With no stars left, the click still drives the count to -1, and LevelTimer answers by
		// loading GameOver.
		Engine.Click(700, 400);
		Assert.Equal(-1, ShurikenShoot.ShurikenQty);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void AStarHittingABalloon100Scores100AndTheBalloonFalls() {
		Quiet("LevelTimer");
		GameObject balloon = Balloon("Balloon100");
		Engine.Frame();
		Shoot(balloon);
		// Within 0.2 s the star has hit: 100 points, one balloon popped, and its rigidbody now
		// falls under gravity.
		Engine.Run(0.2f);
		Assert.Equal(100, ShurikenCollision.pointSum);
		Assert.Equal(1, ShurikenCollision.balloonpopped);
		Assert.True(balloon.rigidbody.useGravity);
	}

	[Fact]
	public void TimeAndShurikenBalloonsGiveTheirBonusAndNoPoints() {
		Quiet("LevelTimer");
		Balloon("Balloon100");
		GameObject timer = Balloon("BalloonTimer");	// in the same place, so one star hits both
		Engine.Frame();
		Shoot(timer);
		Engine.Run(0.2f);
		// The Balloon100 next to it gives its 100 points, while the timer balloon adds no points
		// and sets Timer.SetTime to 30.
		Assert.Equal(100, ShurikenCollision.pointSum);
		Assert.Equal(30, Timer.SetTime);
		GameObject shurikens = Balloon("BalloonShuriken", -5);
		Engine.Frame();
		Shoot(shurikens);
		Engine.Run(0.2f);
		// Two stars thrown from 100, plus a bonus of 50 from the shuriken balloon, and the points
		// stay at 100.
		Assert.Equal(100 - 2 + 50, ShurikenShoot.ShurikenQty);
		Assert.Equal(100, ShurikenCollision.pointSum);
	}

	[Fact]
	public void ASecondHitBurstsTheBalloonWithoutScoring() {
		Quiet("LevelTimer");
		GameObject balloon = Balloon("Balloon100");
		// With its scale set to one, the single shot counts as a second hit. The balloon is
		// destroyed, one particle object appears and no points are added.
		balloon.transform.localScale = Vector3.one;
		Engine.Frame();
		Shoot(balloon);
		Engine.Run(0.2f);
		Assert.False(balloon);
		Assert.Single(Tagged("Particle"));
		Assert.Equal(0, ShurikenCollision.pointSum);
	}

	[Fact]
	public void TheLastStarHittingOutsideLevelTimerEndsTheLevel() {
		Quiet("LevelProgressiveEasy");
		GameObject balloon = Balloon("Balloon10");
		Engine.Frame();
		// One star left: once it hits outside LevelTimer, the level is ended, time stops, and
		// balloons and stars are cleared.
		ShurikenShoot.ShurikenQty = 1;
		Shoot(balloon);
		Engine.Run(1.5f);
		Assert.True(LevelConfig.IsEndedLevel);
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(Tagged("Balloon"));
		Assert.Empty(Tagged("Shuriken"));
	}

	[Fact]
	public void TheLastStarPastDestroyDistanceEndsTheRound() {
		Quiet("LevelTimer");
		Engine.Frame();
		// The last star misses and, within 3.5 s, passes its destroy distance, which ends the
		// LevelTimer round in GameOver.
		ShurikenShoot.ShurikenQty = 1;
		Engine.Click(700, 400);
		Engine.Run(3.5f);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheHudShowsTheRoundAndSavesANewHighScore() {
		// The saved high score of 40 is shown. Setting pointSum to 50 beats it, so the next frame
		// saves the round score and the new high score and sets the notice. Three stars left turn
		// the count red.
		EncryptedPlayerPrefs.SetInt("MaxScore", 40);
		Quiet("LevelTimer");
		Engine.Frame();
		Assert.Contains("100 Shurikens", Labels());
		Assert.Contains("0 Points", Labels());
		Assert.Contains("High Score: 40", Labels());
		ShurikenCollision.pointSum = 50;
		Engine.Frame();
		Assert.Equal(50, EncryptedPlayerPrefs.GetInt("CurrentScoreLevel1"));
		Assert.Equal(50, EncryptedPlayerPrefs.GetInt("MaxScore"));
		Assert.Equal("(New High Score)", LevelConfig.strNewMaxScore);
		ShurikenShoot.ShurikenQty = 3;
		Engine.Frame();
		Assert.Equal(Color.red, LevelConfig.GetLevelSkin.GetStyle("ShurikenStyle").normal.textColor);
		ShurikenShoot.ShurikenQty = 0;
		Engine.Frame();
		Assert.Contains("0 Shurikens", Labels());
	}

	[Fact]
	public void TheGoalAddsTheLevelUpBonusThatQuitClears() {
		// A saved LevelUpPoint of 100 lifts the goal: it lies between the config's minimum plus
		// 100 and maximum plus 99. Quitting resets the saved bonus to 0.
		EncryptedPlayerPrefs.SetInt("LevelUpPoint", 100);
		Quiet("LevelProgressiveEasy");
		Engine.Frame();
		LevelConfig config = Find<LevelConfig>();
		Assert.InRange(LevelConfig.GetGoalPoints, config.init_min_num_goal + 100, config.init_max_num_goal + 99);
		Assert.Contains(" Goal: " + LevelConfig.GetGoalPoints, Labels());
		Application.Quit();
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("LevelUpPoint"));
	}

	[Fact]
	public void TheCountdownReadsMinutesThenSecondsAndEndsInGameOver() {
		Quiet("LevelTimer");
		Timer timer = Find<Timer>();
		// The value shown is one second below the StartTime set: 62 gives 01:01 and 7 gives 00:06.
		timer.StartTime = 62;
		Engine.Frame();
		Assert.Equal("01:01 Minutes", Timer.GetTimerTime);
		timer.StartTime = 7;
		Engine.Frame();
		Assert.Equal("00:06 Seconds", Timer.GetTimerTime);
		AudioSource warning = GameObject.Find("/obj_timer_sound").audio;
		Assert.True(warning.isPlaying);
		Engine.Run(0.5f);
		Assert.Equal("00:06 Seconds", Timer.GetTimerTime);
		Assert.True(warning.time > 0.4f);	// started once, not again each frame
		Engine.Run(0.5f);
		// A second after the warning the second custom style is red, and six more seconds reach
		// GameOver.
		Assert.Equal(Color.red, LevelConfig.GetLevelSkin.customStyles[1].normal.textColor);
		Engine.Run(6);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheScoreFlashesOnceTheLabelHasLandedAndIsPutBack() {
		Quiet("LevelTimer");
		GameObject balloon = Balloon("Balloon50");
		Engine.Frame();
		// The style is taken before the shot, so its fontSize can be watched: 40 while the score
		// flashes after the label lands, and 30 once it is put back.
		GUIStyle points = LevelConfig.GetLevelSkin.GetStyle("PointsStyle");
		Shoot(balloon);
		Engine.Run(1.2f);
		Assert.Equal(40, points.fontSize);
		Assert.Contains("50 Points", Labels());
		Engine.Run(1.5f);
		Assert.Equal(30, points.fontSize);
	}

	[Fact]
	public void GameOverShowsTheStatsAndItsButtonsWork() {
		LevelConfig.GetLevelSkin = Scenes.Skin();
		EncryptedPlayerPrefs.SetInt("CurrentScoreLevel1", 150);
		EncryptedPlayerPrefs.SetInt("MaxScore", 300);
		ShurikenShoot.ShurikenFired = 4;
		ShurikenCollision.balloonpopped = 3;
		GPG.Activate();
		Load("GameOver");
		Engine.Frame();
		// Accuracy is popped over fired: 3 of 4 gives 75%. Empty labels and repeats are dropped
		// before the first six are compared.
		Assert.Equal(new[] { "Game Over", "Current Score: 150 Points", "Total Shurikens Shots: 4", "Total Balloon Popped: 3",
			"High Score: 300 Points", "Stats: 75%" }, Labels().Where(t => t != "").Distinct().Take(6));
		Assert.True(Find<AdMobPlugin>().visible);
		Press("Submit Score");
		// Submitting sends the saved high score of 300 to the timer-mode board.
		Assert.Equal(new long[] { 300 }, ((GPGSocial)Social.Active).scores[GPG.TIMER_MODE_HIGH_SCORE]);
		// Main Menu sets a stopped time scale back to 1 as it leaves.
		Time.timeScale = 0;
		Press("Main Menu");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AccuracyStaysZeroWhenNoStarWasThrown() {
		LevelConfig.GetLevelSkin = Scenes.Skin();
		// No star thrown gives a divisor of zero, and the screen still shows 0%.
		ShurikenShoot.ShurikenFired = 0;
		Load("GameOver");
		Engine.Frame();
		Assert.Contains("Stats: 0%", Labels());
	}

	[Fact]
	public void GameOverGivesTheTrophyOfTheHighScoreTierAndOpensTheLegend() {
		LevelConfig.GetLevelSkin = Scenes.Skin();
		// A high score of 12000 gives the silver tier, so exactly one trophy clone of that name is
		// tagged Trophies. The legend window hides Main Menu until its Quit is pressed.
		EncryptedPlayerPrefs.SetInt("MaxScore", 12000);
		Load("GameOver");
		Engine.Frame();
		Assert.Equal("Silver trophy(Clone)", Tagged("Trophies").Single().name);
		Press("Trophies Legend");
		Assert.Contains(Engine.Shown, d => d.Kind == "window");
		Assert.DoesNotContain("Main Menu", Labels());
		Press("Quit");
		Engine.Frame();
		Assert.DoesNotContain(Engine.Shown, d => d.Kind == "window");
		Assert.Contains("Main Menu", Labels());
	}

	[Fact]
	public void TrophiesWithoutTheLegendTexturesLogAnErrorAndDrawNothing() {
		LevelConfig.GetLevelSkin = Scenes.Skin();
		Load("GameOver");
		// The texture is removed after the load but before the first frame. The script then logs
		// its message to standard error, captured here, and draws no legend button.
		Find<Trophies>().LegendLevelsTexture = null;
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		Engine.Frame();
		Console.SetError(stderr);
		Assert.Contains("Assign a Levels Texture in the inspector.", errors.ToString());
		Assert.DoesNotContain("Trophies Legend", Labels());
	}

	[Fact]
	public void ReportsReachTheirLeaderboards() {
		GPG.Activate();
		// Each report is stored under its board; the level and score go to two separate boards.
		GPG.ReportScore(500, GPG.TIMER_MODE_HIGH_SCORE);
		GPG.ReportLevelAndScore(7, 900, GPG.PROGRESSIVE_MODE_HIGH_LEVEL, GPG.PROGRESSIVE_MODE_HIGH_SCORE);
		GPGSocial platform = (GPGSocial)Social.Active;
		Assert.Equal(new long[] { 500 }, platform.scores[GPG.TIMER_MODE_HIGH_SCORE]);
		Assert.Equal(new long[] { 7 }, platform.scores[GPG.PROGRESSIVE_MODE_HIGH_LEVEL]);
		Assert.Equal(new long[] { 900 }, platform.scores[GPG.PROGRESSIVE_MODE_HIGH_SCORE]);
	}

	[Fact]
	public void AFailedSignInShowsAndReportsNothing() {
		GPG.Activate();
		GPGSocial platform = (GPGSocial)Social.Active;
		// If sign-in fails, CHECK_SIGNIN stays false, reports store nothing, and showing the board
		// writes nothing to standard output.
		platform.SignInFails = true;
		GPG.SignIn();
		TextWriter stdout = Console.Out;
		StringWriter shown = new StringWriter();
		Console.SetOut(shown);
		GPG.ReportScore(500, GPG.TIMER_MODE_HIGH_SCORE);
		GPG.ShowLeaderboardUI(GPG.TIMER_MODE_HIGH_SCORE);
		Console.SetOut(stdout);
		Assert.False(GPG.CHECK_SIGNIN);
		Assert.Empty(platform.scores);
		Assert.Equal("", shown.ToString());
	}

	[Fact]
	public void AdsConfigAndTimerAdsDriveTheBanner() {
		Load("MainMenu");
		// BannerLoad is turned off before the first frame. The banner is configured but hidden
		// until TimerAds's start delay passes, then shown, then hidden once its display time is
		// over.
		Find<AdsConfig>().BannerLoad = false;
		TimerAds timer = Find<TimerAds>();
		Engine.Frame();
		AdMobPlugin banner = Find<AdMobPlugin>();
		Assert.True(banner.configured);
		Assert.False(banner.visible);
		Engine.Run(timer.TimeBeforeStartMax + 0.1f);
		Assert.True(banner.visible);
		Engine.Run(timer.AdsTimeMax + 1);
		Assert.False(banner.visible);
	}

	[Fact]
	public void SmoothFollowClosesOnItsGoalPointFacingTheTarget() {
		// In the empty level only the two objects made here exist. After 3 s the follower is
		// within 0.01 of the point height above and distance behind the target in the target's
		// frame, and its forward axis points almost straight at the target.
		Load("Empty");
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(10, 0, 0);
		SmoothFollow2 follow = new GameObject("Follower").AddComponent<SmoothFollow2>();
		follow.target = target.transform;
		Engine.Run(3);
		Vector3 goal = target.transform.TransformPoint(0, follow.height, -follow.distance);
		Assert.True((follow.transform.position - goal).magnitude < 0.01f);
		Vector3 toTarget = (target.transform.position - follow.transform.position).normalized;
		Assert.True(Vector3.Dot(follow.transform.rotation * new Vector3(0, 0, 1), toTarget) > 0.999f);
	}

	[Fact]
	public void SoundManagerPlaysItsSource() {
		Load("MainMenu");
		// One frame after the main menu loads, the sound manager's source is playing.
		Engine.Frame();
		Assert.True(Find<SoundManager>().gameObject.audio.isPlaying);
	}
}
