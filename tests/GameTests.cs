using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the levels that the start builds, frame by frame, as a player would
public class GameTests
{
	public GameTests()
	{
		Levels.Register();
		Application.isEditor = false;
		Host.quit = false;
		Screen.SetResolution(800, 600, false);
		PlayerPrefs.SetInt("highscore", 0);
	}

	// The level is built now; its scripts start on the next frame
	private static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Frame(0.02f);
	}

	private static void Wait(float seconds)
	{
		for (var time = 0f; time < seconds - 0.001f; time += 0.02f)
			Host.Frame(0.02f);
	}

	private static bool WaitFor(System.Func<bool> done, float seconds = 10)
	{
		for (var time = 0f; !done() && time < seconds; time += 0.02f)
			Host.Frame(0.02f);
		return done();
	}

	// From the title (which signs in) into a run; setup changes the level before it starts
	private static Runner Play(System.Action setup = null)
	{
		Load("Title");
		Wait(0.04f);
		Load("NormalMode");
		setup?.Invoke();
		Wait(0.04f);
		return Find<Runner>();
	}

	private static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	private static GUIText Text(string name)
	{
		return Object.FindObjectsOfType<GUIText>().Single(o => o.name == name);
	}

	private static GUITexture Texture(string name)
	{
		return Object.FindObjectsOfType<GUITexture>().Single(o => o.name == name);
	}

	private static bool State(Runner runner, string name)
	{
		return runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name);
	}

	private static string Log(System.Action act)
	{
		var console = System.Console.Out;
		var log = new StringWriter();
		System.Console.SetOut(log);
		act();
		System.Console.SetOut(console);
		return log.ToString();
	}

	// The steps that the Achievements screen lists for id
	private static double Steps(string id)
	{
		var match = Regex.Match(Log(Social.ShowAchievementsUI), id + " ([0-9]+)");
		return match.Success ? double.Parse(match.Groups[1].Value) : 0;
	}

	private static void Click(string name)
	{
		var rect = Texture(name).GetScreenRect();
		Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Host.Frame(0.02f);
	}

	private static void Press(string button)
	{
		Host.PressButton(button);
		Host.Frame(0.02f);
	}

	private static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame(0.02f);
	}

	private static void Obstacles(bool floor)
	{
		var system = Find<ObstacleSystem>();
		system.FloorObstacles = system.CeilingObstacles = floor ? system.FloorObstacles : system.CeilingObstacles;
	}

	// The given power-up prefabs all spawn at once, just ahead of the runner
	private static PowerupSystem PowerupsAtRunner(params int[] prefabs)
	{
		var system = Find<PowerupSystem>();
		system.Powerups = prefabs.Select(o => system.Powerups[o]).ToArray();
		system.MinInitialTime = system.MaxInitialTime = 0;
		system.MinSpawn = system.MaxSpawn = -30;
		system.SuperSpawnProbability = 1;
		return system;
	}

	[Fact]
	public void TitleSignsInAndShowsPlayGamesButtonsOnlyWhenSignedIn()
	{
		foreach (var editor in new[] { false, true })
		{
			Application.isEditor = editor;
			Screen.showCursor = false;
			Load("Title");
			Wait(0.04f);
			var shown = Object.FindObjectsOfType<ClickableGUITexture>().Select(o => o.name).ToList();
			Assert.True(Screen.showCursor);
			Assert.IsType<PlayGamesPlatform>(Social.Active);
			Assert.Equal(!editor, Social.localUser.authenticated);
			Assert.Equal(!editor, shown.Contains("LeaderboardsButton"));
			Assert.Equal(!editor, shown.Contains("AchievementsButton"));
			Assert.Contains("HelpButton", shown);
		}
	}

	[Fact]
	public void MenuClicksOpenScreensAndUnknownOnesAreLogged()
	{
		foreach (var (button, level) in new[] { ("Title", "NormalMode"), ("HelpButton", "Help"), ("CreditsButton", "Credits") })
		{
			Load("Title");
			Wait(0.04f);
			Click(button);
			Assert.Equal(level, Application.loadedLevelName);
		}
		Load("Title");
		Wait(0.04f);
		Assert.StartsWith("Leaderboards:", Log(() => Click("LeaderboardsButton")));
		Assert.StartsWith("Achievements:", Log(() => Click("AchievementsButton")));
		Texture("HelpButton").name = "Other";
		Assert.Contains("OnClick(Other) not handled", Log(() => Click("Other")));
		Host.Click(10, 10);
		Assert.Empty(Log(() => Host.Frame(0.02f)));
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void JumpOnTitleStartsARun()
	{
		Load("Title");
		Wait(0.04f);
		Press("Jump");
		Assert.Equal("NormalMode", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeOnTitleSignsOutAndQuits()
	{
		Load("Title");
		Wait(0.04f);
		Back();
		Assert.True(Host.quit);
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void EscapeOnHelpAndCreditsReturnsToTitle()
	{
		foreach (var level in new[] { "Help", "Credits" })
		{
			Load(level);
			Wait(0.04f);
			Back();
			Assert.Equal("Title", Application.loadedLevelName);
		}
	}

	[Fact]
	public void OneBackgroundMusicSurvivesLevelLoads()
	{
		Load("Title");
		var music = Find<BackgroundMusic>();
		Load("Help");
		Load("NormalMode");
		Assert.Same(music, Assert.Single(Object.FindObjectsOfType<BackgroundMusic>()));
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void RunnerSpeedsUpAndTheHudShowsIt()
	{
		var runner = Play();
		Wait(1.96f);
		// Acceleration grows by 1 a second from StartSpeed 10, so after 2 s speed is 12 and distance 21.3
		Assert.InRange(runner.Speed, 11.9f, 12.1f);
		Assert.InRange(runner.DistanceRunned, 21, 21.7f);
		Assert.InRange(runner.RunningTime, 1.99f, 2.01f);
		Assert.Equal("21m >", Text("Distance").text);
		Assert.Equal("12m/s", Text("Speed").text);
		Assert.Equal(string.Format("< {0:0}m", Find<Fire>().DistanceToPlayer), Text("DistanceFire").text);
	}

	[Fact]
	public void AccelerationAndSpeedAreCapped()
	{
		var runner = Play(() => { Find<Runner>().MaxAcceleration = 1; Find<Runner>().MaxSpeed = 11; });
		Wait(2);
		Assert.Equal(1, runner.Acceleration);
		Assert.Equal(11, runner.Speed);
	}

	[Fact]
	public void RunnerJumpsOnlyFromTheGroundAndLands()
	{
		var runner = Play();
		Wait(0.1f);
		Assert.True(runner.IsGrounded);
		Host.Touch();
		Host.Frame(0.02f);
		Assert.False(runner.IsGrounded);
		Assert.True(State(runner, "Player_Jumping"));
		Assert.Same(runner.JumpSound, runner.audio.clip);
		var velocity = runner.rigidbody2D.velocity.y;
		Press("Jump");
		Assert.True(runner.rigidbody2D.velocity.y < velocity);
		Wait(1);
		Assert.True(runner.IsGrounded);
		Assert.True(State(runner, "Player_Running"));
		Assert.Same(runner.LandingSound, runner.audio.clip);
	}

	[Fact]
	public void ObstaclesSpawnLandScrollAndGoOnceBehindTheFire()
	{
		var runner = Play(() => { Obstacles(false); Find<Fire>().StartDistance = 20; });
		var first = Assert.Single(Object.FindObjectsOfType<Obstacle>());
		Wait(1);
		// Left the FireWall, rose against the ceiling and spawned the next
		Assert.True(first.collider2D.isTrigger);
		Assert.InRange(first.transform.position.y, 2.59f, 2.61f);
		Assert.InRange(first.rigidbody2D.velocity.x, -runner.Speed - 0.01f, -runner.Speed + 0.01f);
		Assert.True(Object.FindObjectsOfType<Obstacle>().Length > 1);
		Assert.True(WaitFor(() => !Object.FindObjectsOfType<Obstacle>().Contains(first)));
		Assert.True(first.transform.position.x < Find<Fire>().transform.position.x - 1);
	}

	[Fact]
	public void ObstacleTripsAGroundedRunnerAndIsKnockedAway()
	{
		var hits = Steps("ACHIEVEMENT_ID_OBSTACLE_HIT");
		var runner = Play(() => { Obstacles(true); Find<Runner>().SpeedLoss = 0.01f; });
		Assert.True(WaitFor(() => runner.ObstacleHitCount == 1));
		var obstacle = Object.FindObjectsOfType<Obstacle>().Single(o => o.rigidbody2D?.velocity.x > 0);
		Assert.Equal(20, obstacle.rigidbody2D.velocity.x);
		Assert.True(runner.Acceleration < 0);
		Assert.True(State(runner, "Player_Tripping"));
		Assert.Equal(hits + 1, Steps("ACHIEVEMENT_ID_OBSTACLE_HIT"));
		Host.Frame(0.02f);
		Press("Jump");
		Assert.True(runner.IsGrounded);
		Wait(0.1f);
		// Slowed down to StartSpeed, not below; the obstacle fades, then goes
		Assert.InRange(runner.Speed, 10, 10.1f);
		Assert.InRange(obstacle.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
		Wait(0.3f);
		Assert.DoesNotContain(obstacle, Object.FindObjectsOfType<Obstacle>());
	}

	[Fact]
	public void NoTripBelowTheMinimumSpeedOrWhileInvincible()
	{
		foreach (var setup in new System.Action<Runner>[] { o => o.TrippingMinimumSpeed = 100, o => o.IsInvincible = true })
		{
			var runner = Play(() => { Obstacles(true); setup(Find<Runner>()); });
			Assert.True(WaitFor(() => Object.FindObjectsOfType<Obstacle>().Any(o => o.rigidbody2D?.velocity.x > 0)));
			Assert.Equal(0, runner.ObstacleHitCount);
		}
	}

	[Fact]
	public void FireClosesInOnASlowRunnerAndNearMissIsUnlockedOnce()
	{
		var runner = Play(() => Find<Fire>().StartDistance = 100);
		var fire = Find<Fire>();
		var warning = Texture("Warning").color.a;
		Wait(1);
		// Slower than the fire's 15 for the whole second: 100 - 5 + 1/6
		Assert.InRange(fire.DistanceToPlayer, 94.8f, 95.3f);
		Assert.InRange(fire.transform.position.x, -fire.DistanceToPlayer - 0.2f, -fire.DistanceToPlayer);
		Assert.True(Texture("Warning").color.a > warning);

		var log = Log(() =>
		{
			Play(() => { Find<Runner>().StartSpeed = 15; Find<Fire>().StartDistance = 10; });
			Wait(1);
		});
		Assert.Single(Regex.Matches(log, "Achievement unlocked!"));
		Assert.True(Find<Fire>().DistanceToPlayer > 10);
	}

	[Fact]
	public void FireKillsTheRunnerAndOnlyABetterDistanceIsSaved()
	{
		foreach (var stored in new[] { 0, 1000 })
		{
			PlayerPrefs.SetInt("highscore", stored);
			var runner = Play(() => Find<Fire>().StartDistance = 5);
			Assert.True(WaitFor(() => runner.IsDead));
			var distance = runner.DistanceRunned;
			Wait(0.1f);
			Assert.Equal(0, runner.Speed);
			Assert.Equal(distance, runner.DistanceRunned);
			Assert.Equal(System.Math.Max(stored, Mathf.RoundToInt(distance)), Runner.GetHighscore());
		}
	}

	[Fact]
	public void FireStopsAtTheWallThenJumpRestartsAndEscapeLeaves()
	{
		var runner = Play(() => Find<Fire>().StartDistance = 5);
		var fire = Find<Fire>();
		Press("Jump");
		Assert.Same(runner, Find<Runner>());
		Assert.True(WaitFor(() => !fire.Running));
		Assert.InRange(fire.transform.position.x, 33, 35);
		Assert.True(Texture("GameOver").enabled);
		Assert.True(Text("Highscore").enabled);
		Assert.Equal("Highscore: " + Runner.GetHighscore() + "m", Text("Highscore").text);
		Press("Jump");
		Assert.NotSame(runner, Find<Runner>());
		Back();
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void PowerupsSpawnAfterTheInitialTimeScrollAndChain()
	{
		var runner = Play(() =>
		{
			var system = Find<PowerupSystem>();
			system.MinInitialTime = system.MaxInitialTime = 0.5f;
			system.MinSpawn = system.MaxSpawn = system.SuperSpawnProbability = 0;
		});
		Wait(0.4f);
		Assert.Empty(Object.FindObjectsOfType<Powerup>());
		Wait(0.1f);
		var first = Assert.Single(Object.FindObjectsOfType<Powerup>());
		Assert.True(first.TriggerSystem);
		var x = first.transform.position.x;
		Host.Frame(0.02f);
		Assert.Equal(x - runner.Speed * 0.5f * 0.02f, first.transform.position.x, 3);
		Assert.True(WaitFor(() => Object.FindObjectsOfType<Powerup>().Length == 2));
		Assert.True(first.transform.position.x < 34.5f);
	}

	[Fact]
	public void SuperSpawnBringsAllNearTheMiddleAndOnlyTheFirstChains()
	{
		Play(() => { var system = PowerupsAtRunner(0, 1); system.MinSpawn = 30; system.MaxSpawn = 100; });
		var all = Object.FindObjectsOfType<Powerup>();
		Assert.Equal(new[] { true, false }, all.Select(o => o.TriggerSystem));
		Assert.All(all, o => Assert.InRange(o.transform.position.x, 96, 103.5f));
	}

	[Fact]
	public void PickupsAreCountedAndTwoActiveUnlockMultiplePowerups()
	{
		var collected = Steps("ACHIEVEMENT_ID_POWERUP_COLLECT");
		Runner runner = null;
		var log = Log(() =>
		{
			runner = Play(() => PowerupsAtRunner(1, 1));
			Wait(1.5f);
		});
		Assert.Equal(2, runner.PowerupCollectCount);
		Assert.Equal(collected + 2, Steps("ACHIEVEMENT_ID_POWERUP_COLLECT"));
		Assert.Single(Regex.Matches(log, "Achievement unlocked"));
		Assert.Equal(100, Steps("ACHIEVEMENT_ID_MULTIPLE_POWERUPS"));
		Assert.Empty(Log(Find<Powerup>().Activate));
	}

	[Fact]
	public void SpeedPowerupGivesMaxSpeedAndGoes()
	{
		var runner = Play(() => PowerupsAtRunner(0));
		Assert.True(WaitFor(() => runner.PowerupCollectCount == 1));
		Assert.Equal(runner.MaxSpeed, runner.Speed);
		Host.Frame(0.02f);
		Assert.Empty(Object.FindObjectsOfType<Powerup>());
	}

	[Fact]
	public void InvinciblePowerupRidesAlongAndFadesUntilItEnds()
	{
		var runner = Play(() => PowerupsAtRunner(1).Powerups[0].GetComponent<InvinciblePowerup>().InvincibleTime = 1);
		Assert.True(WaitFor(() => runner.IsInvincible));
		var powerup = Find<InvinciblePowerup>();
		Assert.Same(runner.transform, powerup.transform.parent);
		Wait(0.5f);
		Assert.InRange(powerup.GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
		Wait(0.6f);
		Assert.False(runner.IsInvincible);
		Assert.Null(Find<InvinciblePowerup>());
	}

	[Fact]
	public void GuiScalesWithScreenHeight()
	{
		Play();
		Screen.SetResolution(1600, 1200, false);
		Host.Frame(0.02f);
		Assert.Equal(60, Text("Highscore").fontSize);
		Assert.Equal(1600, Texture("Warning").GetScreenRect().width);
	}

	[Fact]
	public void RunReportsReachPlayGamesAndItsScreensListThem()
	{
		var steps = Steps("ACHIEVEMENT_ID_RUNNING_TIME_STEPS");
		var runner = Play(() => Obstacles(false));
		Wait(11);
		Find<Fire>().Speed = 100;
		Assert.True(WaitFor(() => runner.IsDead));
		Load("Title");
		Wait(0.04f);
		Assert.Equal(steps + 1, Steps("ACHIEVEMENT_ID_RUNNING_TIME_STEPS"));
		Assert.Contains("ACHIEVEMENT_ID_RUNNING_TIME_STEPS", Log(() => Click("AchievementsButton")));
		Assert.Contains("LEADERBOARD_ID_DISTANCE " + Mathf.RoundToInt(runner.DistanceRunned), Log(() => Click("LeaderboardsButton")));
	}
}
