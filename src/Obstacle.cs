/*
 * Scrolls a scene object left at the Runner's current speed using a Rigidbody2D it adds itself,
 * then fades and flings it away once the player touches it. Start must run before Update, which
 * relies on the body and player found there. Touching ground turns the collider into a trigger.
 * Leaving "FireWall" runs the subclass hook and asks the shared ObstacleSystem for another
 * obstacle, while leaving "Fire" destroys this one.
 */
using UnityEngine;

public abstract class Obstacle : MonoBehaviour
{
	public float DestroyTime = .3f;
	public float DestroyVelocity = 20f;

	private Runner player;

	private bool hit;
	private float hitTime;

	private SpriteRenderer spriteRenderer;
	private Color startColor;

	public ObstacleSystem System { get; set; }

	protected Rigidbody2D rig;

	protected abstract void SetupSpecial();

	private void Start ()
	{
		player = FindObjectOfType<Runner>();

		gameObject.tag = "Obstacle";

		rig = gameObject.AddComponent<Rigidbody2D>();
		rig.fixedAngle = true;
		rig.gravityScale = 0;

		hit = false;

		spriteRenderer = GetComponent<SpriteRenderer>();
		startColor = spriteRenderer.color;
	}

	private void Update ()
	{
		if (hit)
		{
			// Fraction falls from 1 to 0, e.g. DestroyTime .3 with hitTime .15 gives startColor
			// times 0.5, which halves alpha too.
			float fraction = hitTime / DestroyTime;
			spriteRenderer.color = startColor * fraction;

			hitTime -= Time.deltaTime;
			if (hitTime < 0f)
				Destroy(gameObject);

			// Returning skips the scroll velocity, so the fling set on hit persists.
			return;
		}

		rig.velocity = Vector3.left * player.Speed;
	}


	private void OnCollisionEnter2D(Collision2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Ground":
			collider2D.isTrigger = true;
			rigidbody2D.gravityScale = 0;
			break;
		}
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Player":
			rig.gravityScale = 0;
			hit = true;
			hitTime = DestroyTime;
			rig.velocity = new Vector2(DestroyVelocity, Random.Range(-DestroyVelocity / 2, DestroyVelocity / 2));

			break;
		}
	}

	private void OnTriggerExit2D(Collider2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Fire":
			Destroy(gameObject);
			break;

		case "FireWall":
			SetupSpecial();
			System.SpawnRandomObstacle();
			break;
		}
	}
}
