// Stand-in for the Unity engine's components: physics, sound, sprites, animation and GUI, plainly.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool fixedAngle;

		public void AddForce(Vector2 force)
		{
			velocity += force * Time.deltaTime;
		}
	}

	// A box of size, centred on its object
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	// A played state is current for one second
	public class Animator : Behaviour
	{
		private string state;
		private float playedAt;

		public void Play(string stateName)
		{
			state = stateName;
			playedAt = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = Time.time - playedAt < 1 ? state : null };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
		public float tabSize;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Rect pixelInset;

		// The position is in viewport units
		public Rect GetScreenRect()
		{
			var position = transform.position;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
	}

	public class GUIStyle
	{
		public static readonly GUIStyle none = new GUIStyle();
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}
}
