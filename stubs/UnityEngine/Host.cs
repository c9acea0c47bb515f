// Stand-in for the Unity engine's player loop, physics, levels and input. Host holds the few
// calls that a host program makes and Unity itself does not have: register a level's builder,
// press input for the next frame, and run one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> kept = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		private static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		private static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static string level, button;
		internal static KeyCode? key;
		internal static bool touch;
		internal static Vector2? click;

		// Set by Application.Quit
		public static bool quit;

		public static void AddLevel(string name, System.Action build)
		{
			levels[name] = build;
		}

		public static void PressButton(string name)
		{
			button = name;
		}

		public static void PressKey(KeyCode pressed)
		{
			key = pressed;
		}

		public static void Touch()
		{
			touch = true;
		}

		// Screen pixels, origin bottom-left
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
		}

		public static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;

			foreach (var behaviour in Behaviours().Where(o => !o.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (var behaviour in Behaviours().Where(o => o.started))
				behaviour.Send("Update");
			Physics(dt);
			foreach (var behaviour in Behaviours().Where(o => o.started))
				behaviour.Send("OnGUI");

			scene.RemoveAll(destroying.Contains);
			destroying.Clear();
			button = null;
			key = null;
			touch = false;
			click = null;

			if (level != null)
			{
				scene.RemoveAll(o => !kept.Contains(o));
				Application.loadedLevelName = level;
				level = null;
				levels[Application.loadedLevelName]();
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(o => o.enabled).ToList();
		}

		private static void Physics(float dt)
		{
			foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				body.transform.position += (Vector3)(body.velocity * dt);
			}

			// A solid body is pushed out of a solid without a body, to its nearer face
			var colliders = Object.FindObjectsOfType<Collider2D>();
			foreach (var a in colliders.Where(o => !o.isTrigger && o.rigidbody2D != null))
				foreach (var b in colliders.Where(o => !o.isTrigger && o.rigidbody2D == null && Overlap(a, o, -0.001f)))
				{
					var above = a.transform.position.y >= b.transform.position.y;
					var position = a.transform.position;
					position.y = b.transform.position.y + (above ? 1 : -1) * (a.size.y + b.size.y) / 2;
					a.transform.position = position;
					if (above == a.rigidbody2D.velocity.y < 0)
						a.rigidbody2D.velocity.y = 0;
				}

			// Boxes that touch or overlap are in contact; a pair is a trigger pair when either is a trigger
			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
					if (Overlap(colliders[i], colliders[j], 0.001f))
						now[(colliders[i], colliders[j])] = colliders[i].isTrigger || colliders[j].isTrigger;

			var before = contacts;
			contacts = now;
			foreach (var pair in before.Keys.Where(p => !now.ContainsKey(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
				Message(pair, before[pair], "Exit");
			foreach (var pair in now.Keys.Where(p => !before.ContainsKey(p)))
				Message(pair, now[pair], "Enter");
		}

		private static bool Overlap(Collider2D a, Collider2D b, float margin)
		{
			var distance = a.transform.position - b.transform.position;
			return System.Math.Abs(distance.x) < (a.size.x + b.size.x) / 2 + margin && System.Math.Abs(distance.y) < (a.size.y + b.size.y) / 2 + margin;
		}

		private static void Message((Collider2D a, Collider2D b) pair, bool trigger, string phase)
		{
			if (trigger)
			{
				pair.a.gameObject.Send("OnTrigger" + phase + "2D", pair.b);
				pair.b.gameObject.Send("OnTrigger" + phase + "2D", pair.a);
			}
			else
			{
				pair.a.gameObject.Send("OnCollision" + phase + "2D", new Collision2D { gameObject = pair.b.gameObject });
				pair.b.gameObject.Send("OnCollision" + phase + "2D", new Collision2D { gameObject = pair.a.gameObject });
			}
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static string loadedLevelName;

		// Loaded at the end of the frame
		public static void LoadLevel(string name)
		{
			Host.level = name;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
		public static bool showCursor;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touch ? new[] { new Touch { phase = TouchPhase.Began } } : new Touch[0]; } }

		public static bool GetButtonDown(string buttonName)
		{
			return Host.button == buttonName;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}
	}

	public static class GUI
	{
		// True in the frame of a click inside position, in GUI space (origin top-left)
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return Host.click.HasValue && position.Contains(new Vector2(Host.click.Value.x, Screen.height - Host.click.Value.y));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	// Kept for the process's life
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)System.Math.Round(f);
		}
	}
}
