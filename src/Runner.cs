/*
 * Drives the player: jumps on input, accumulates distance and time, and ramps speed through an
 * acceleration that itself grows each frame. Hitting an obstacle makes acceleration negative so
 * speed drains back to StartSpeed while the tripping animation plays. Touching "Fire" ends the
 * run, stores a local highscore and reports scores and achievements to the active social platform.
 * Obstacle and Powerup read Speed and set it through the public setter.
 */
using System.Linq;
using UnityEngine;
using GooglePlayGames;

public class Runner : MonoBehaviour
{
	public float StartSpeed;


	public float JumpForce = 1500;

	public float MaxAcceleration = 6;
	public float AccelAccel = 1;
	public float MaxSpeed = 30;
	public float SpeedLoss = 0.5f;
	public float TrippingMinimumSpeed = 10;

	public bool IsDead { get; private set; }
	public bool IsInvincible { get; set; }
	public bool IsTripping { get; private set; }
	public bool IsGrounded { get; private set; }

	public float Speed { get; set; }
	public float DistanceRunned { get; private set; }
	public float Acceleration { get; private set; }
	public int ObstacleHitCount { get; private set; }
	public int PowerupCollectCount { get; private set; }
	public float RunningTime { get; private set; }

	public AudioClip JumpSound;
	public AudioClip LandingSound;

	private Animator animator;

	void Start ()
	{
		// Activates the Play Games platform when the local user is not authenticated, before any
		// reporting below.
		if (!Social.Active.localUser.authenticated)
		{
			Debug.LogWarning("Social was not active");
			PlayGamesPlatform.Activate();
		}

		Speed = StartSpeed;

		animator = GetComponent<Animator>();

		Acceleration = 0;

		ObstacleHitCount = 0;
		RunningTime = 0;
		PowerupCollectCount = 0;
		DistanceRunned = 0;
	}
	
	void Update ()
	{	
		// IsTripping is refreshed at the end of Update, so this check sees the previous frame's
		// animator state.
		if (GetJumpButton() && IsGrounded && !IsTripping)
		{
			rigidbody2D.AddForce(Vector3.up * JumpForce);
			animator.Play("Player_Jumping");
			audio.clip = JumpSound;
			audio.Play();
		}

		if (!IsDead)
		{
			RunningTime += Time.deltaTime;

			DistanceRunned += Speed * Time.deltaTime;

			Speed += Acceleration * Time.deltaTime;
			Speed = Speed > MaxSpeed ? MaxSpeed : Speed;

			// Floor at StartSpeed, and zeroing acceleration ends a trip slowdown so speed stays at
			// the floor there.
			if (Speed < StartSpeed)
			{
				Speed = StartSpeed;
				Acceleration = 0;
			}

			// Acceleration climbs by AccelAccel per second up to MaxAcceleration, which also lets
			// a negative value recover.
			Acceleration += AccelAccel * Time.deltaTime;
			Acceleration = Acceleration > MaxAcceleration ? MaxAcceleration : Acceleration;
		}

		IsTripping = animator.GetCurrentAnimatorStateInfo(0).IsName("Player_Tripping");
	}

	/// <summary>
	/// True on the frame the Jump button is pressed or when any touch has just begun.
	/// </summary>
	public static bool GetJumpButton()
	{
		// Try with keyboard
		bool jumpButtonCondition = Input.GetButtonDown("Jump");

		// Try with mobile touch
		bool jumpTouchCondition = Input.touches.Where(o => o.phase == TouchPhase.Began).Any();

		return jumpButtonCondition || jumpTouchCondition;
	}

	public static bool GetBackButton()
	{
		// Try with keycode
		return Input.GetKeyDown(KeyCode.Escape);
	}



	public static int GetHighscore()
	{
		// Returns 0 when nothing was saved yet.
		return PlayerPrefs.GetInt("highscore", 0);
	}

	private void OnCollisionExit2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Ground")
			IsGrounded = false;
	}


	private void OnCollisionEnter2D(Collision2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Ground":
			IsGrounded = true;
			audio.clip = LandingSound;
			audio.Play();

			if (IsTripping == false)
				animator.Play("Player_Running");

			break;
		}
	}
	
	private void OnTriggerEnter2D(Collider2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Obstacle":
			// Trips only when no flag protects the player and speed is at least
			// TrippingMinimumSpeed.
			if (!IsInvincible && !IsTripping && !IsDead && Speed >= TrippingMinimumSpeed)
			{
				ObstacleHitCount++;
				// E.g. AccelAccel 1, SpeedLoss 0.5, Speed 30, MaxSpeed 30 gives -2, so faster
				// runners lose speed quicker.
				Acceleration = -1 * AccelAccel * (1 / SpeedLoss) * (Speed / MaxSpeed);

				// Velocity is cleared only while rising or level, so a falling player keeps
				// falling.
				if (rigidbody2D.velocity.y >= 0)
					rigidbody2D.velocity = Vector2.zero;

				((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_OBSTACLE_HIT", 1, o => {});

				animator.Play("Player_Tripping");
			}

			break;
		case "Fire":

			// Zero speed also stops obstacles, which copy it each frame.
			IsDead = true;
			Speed = 0;

			var highscore = GetHighscore();
			// The highscore is kept as rounded distance and only overwritten when beaten.
			var distanceInt = Mathf.RoundToInt(DistanceRunned);
			if (highscore < distanceInt)
				PlayerPrefs.SetInt("highscore", distanceInt);

			Social.ReportScore(distanceInt, "LEADERBOARD_ID_DISTANCE", success => { });

			if (distanceInt >= 1500)
			{
				Social.Active.ReportProgress("ACHIEVEMENT_ID_DISTANCE_1500", 100, o => {});
			}

			if (RunningTime >= 90)
			{
				Social.Active.ReportProgress("ACHIEVEMENT_ID_RUNNING_TIME_90", 100, success => { });
			}
			if (ObstacleHitCount >= 20)
			{
				Social.Active.ReportProgress("ACHIEVEMENT_ID_OBSTACLE_HITS_20", 100, success => { });
			}
			// Past this check the run is also credited in whole steps, e.g. distance 400 gives 2
			// distance steps and 95 seconds gives 9 time steps.
			if (PowerupCollectCount >= 5)
			{
				Social.Active.ReportProgress("ACHIEVEMENT_ID_POWERUPS_5", 100, success => { });
			}


			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_DISTANCE_STEPS", (int)(DistanceRunned / 166.666666f), success => {});

			// Per 10s: 1 achievement
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_RUNNING_TIME_STEPS", (int)(RunningTime / 10), success => {});

			break;
		case "Powerup":
			PowerupCollectCount++;
			((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_POWERUP_COLLECT", 1, success => {});

			// Assumes the "Powerup" tagged collider carries a Powerup component.
			coll.GetComponent<Powerup>().Activate();
			break;
		}
	}

	private void OnTriggerExit2D(Collider2D coll)
	{
		switch (coll.gameObject.tag)
		{
		case "Fire":
			break;
		}
	}

	private void OnCollisionStay2D(Collision2D coll)
	{
	}
}
