// The start: does the host's part. It builds the levels in code, loads Title, then reads typed
// commands, one a line, and prints the screen after each.
using System.Linq;
using UnityEngine;

Levels.Register();
Application.LoadLevel("Title");
Run(2);
Print();

for (string line; !Host.quit && (line = System.Console.ReadLine()) != null; )
{
	var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
	var frames = 2;
	switch (words.FirstOrDefault())
	{
	case "wait":
		frames = (int)System.Math.Round(float.Parse(words[1]) / 0.02f);
		break;
	case "jump":
		Host.PressButton("Jump");
		break;
	case "touch":
		Host.Touch();
		break;
	case "back":
		Host.PressKey(KeyCode.Escape);
		break;
	case "click":
		Host.Click(float.Parse(words[1]), float.Parse(words[2]));
		break;
	case "resize":
		Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
		break;
	default:
		System.Console.WriteLine("commands: wait S, jump, touch, back, click X Y, resize W H");
		continue;
	}
	Run(frames);
	Print();
}

// Frames of 0.02 s, until the game quits
static void Run(int frames)
{
	for (int i = 0; i < frames && !Host.quit; i++)
		Host.Frame(0.02f);
}

static void Print()
{
	System.Console.WriteLine("[" + Application.loadedLevelName + "]");
	foreach (var text in Object.FindObjectsOfType<GUIText>().Where(o => o.enabled))
		System.Console.WriteLine(text.name + ": " + text.text);
	foreach (var texture in Object.FindObjectsOfType<GUITexture>().Where(o => o.enabled))
		System.Console.WriteLine(texture.name + ": " + texture.GetScreenRect() + " " + texture.color);
}

// What the scenes hold: the objects, names, tags, components and field values that the
// game's scripts look up
public static class Levels
{
	public static void Register()
	{
		Host.AddLevel("Title", BuildTitle);
		Host.AddLevel("Help", BuildMenu);
		Host.AddLevel("Credits", BuildMenu);
		Host.AddLevel("NormalMode", BuildNormalMode);
	}

	private static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y);
		return go;
	}

	private static void Music()
	{
		var music = new GameObject("BackgroundMusic");
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<BackgroundMusic>();
	}

	// Position in viewport units, size in pixels of the 800x600 template
	private static GUITexture Texture(string name, float x, float y, float width, float height)
	{
		var go = Make(name, x, y);
		go.AddComponent<ScalableGUITexture>().PixelInset = new Rect(-width / 2, -height / 2, width, height);
		return go.AddComponent<GUITexture>();
	}

	private static void Clickable<T>(string name, float x, float y) where T : ClickableGUITexture, new()
	{
		Texture(name, x, y, 160, 50).gameObject.AddComponent<T>();
	}

	private static Collider2D Box(GameObject go, float width, float height, bool trigger)
	{
		var box = go.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	// Kept inactive; Instantiate makes active copies
	private static GameObject Prefab<T>(string name, float height, bool trigger) where T : Component, new()
	{
		var go = Make(name, 0, 0);
		go.AddComponent<T>();
		Box(go, 1, height, trigger);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		go.SetActive(false);
		return go;
	}

	public static void BuildTitle()
	{
		Music();
		var title = Texture("Title", .5f, .75f, 400, 100).gameObject;
		title.AddComponent<ClickableGUITexture>();
		title.AddComponent<Title>();
		Clickable<ClickableGUITexture>("HelpButton", .3f, .45f);
		Clickable<ClickableGUITexture>("CreditsButton", .7f, .45f);
		Clickable<ClickableGUITexture>("LeaderboardsButton", .3f, .2f);
		Clickable<AchievementsButton>("AchievementsButton", .7f, .2f);
	}

	public static void BuildMenu()
	{
		Music();
		Make("BackToTitle", 0, 0).AddComponent<BackToTitle>();
	}

	// The runner stays at x 0 while the world scrolls; ground and ceiling are 5 apart, so a jump
	// clears a floor obstacle and reaches a ceiling one. A runner that trips a lot is caught
	// within a minute
	public static void BuildNormalMode()
	{
		Music();
		var runner = Make("Runner", 0, 0, "Player");
		var script = runner.AddComponent<Runner>();
		script.StartSpeed = 10;
		script.JumpForce = 500;
		script.JumpSound = new AudioClip { name = "Jump" };
		script.LandingSound = new AudioClip { name = "Landing" };
		runner.AddComponent<Rigidbody2D>().gravityScale = 2.5f;
		Box(runner, 1, 1, false);
		runner.AddComponent<Animator>();
		runner.AddComponent<AudioSource>();

		Box(Make("Ground", 0, -2.5f, "Ground"), 2000, 4, false);
		Box(Make("Ceiling", 0, 5, "Ground"), 2000, 4, false);
		Box(Make("Fire", -200, 0, "Fire"), 2, 20, true).gameObject.AddComponent<Fire>().StartDistance = 60;
		Box(Make("FireWall", 90, 0, "FireWall"), 110, 20, true);

		var obstacles = Make("ObstacleSystem", 0, 0).AddComponent<ObstacleSystem>();
		obstacles.FloorObstacles = new[] { Prefab<FloorObstacle>("FloorObstacle", .8f, false) };
		obstacles.CeilingObstacles = new[] { Prefab<CeilingObstacle>("CeilingObstacle", .8f, false) };
		var powerups = Make("PowerupSystem", 0, 0).AddComponent<PowerupSystem>();
		powerups.Powerups = new[] { Prefab<SpeedPowerup>("Speed", 1, true), Prefab<InvinciblePowerup>("Invincible", 1, true) };

		Make("HUD", 0, 0).AddComponent<HUD>();
		foreach (var name in new[] { "Distance", "DistanceFire", "Speed", "Highscore" })
		{
			var text = Make(name, 0, 0);
			text.AddComponent<GUIText>();
			text.AddComponent<ScalableGUIText>().FontSize = 30;
		}
		Texture("GameOver", .5f, .6f, 400, 100);
		Texture("Warning", .5f, .5f, 800, 600).color = new Color(1, 0, 0, 1);
	}
}
