/*
 * Moves a chasing fire behind the player, changing the gap each frame by the difference between
 * the player's speed and the fire's speed. It reports an achievement once, when the gap is 10 or
 * less while the player is at least as fast. It stops for good after touching an object tagged
 * FireWall. HUD reads Running and DistanceToPlayer.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	private Runner player;

	public float Speed = 15f;

	public float StartDistance = 200f;

	public bool Running { get; private set; }

	public float DistanceToPlayer { get; private set; }

	private bool achievementSended;

	// Use this for initialization
	void Start () 
	{
		player = FindObjectOfType<Runner>();
		DistanceToPlayer = StartDistance;
		Running = true;
		achievementSended = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Running)
		{
			// Update elements
			transform.position = new Vector3(player.transform.position.x - DistanceToPlayer, transform.position.y, transform.position.z);

			// Update distance
			var signedSpeed = player.Speed - Speed;

			// Example: player speed 12 and fire speed 15 give -3 per second, so a gap of 200
			// shrinks to 197 after one second.
			DistanceToPlayer += signedSpeed * Time.deltaTime;

			if (DistanceToPlayer <= 10f && player.Speed >= Speed && !achievementSended)
			{
				achievementSended = true;

				Debug.Log("Achievement unlocked!");
				// Unlock achievement
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID", 100, delegate(bool success) {
				});
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) 
	{
		if (coll.gameObject.tag == "FireWall")
		{
			Running = false;
		}
	}
}
