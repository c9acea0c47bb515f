/*
 * Base for pickups that drift left at half the Runner's speed unless a subclass clears autoLogic,
 * with SubStart, SubUpdate and SubActivate as hooks. Activate runs its body only once per
 * instance. Leaving "Fire" destroys the pickup, and leaving "FireWall" asks the shared
 * PowerupSystem for another only when TriggerSystem is set.
 */
using System.Linq;
using UnityEngine;
using GooglePlayGames;

public abstract class Powerup : MonoBehaviour
{
	public bool TriggerSystem { get; set; }
	public PowerupSystem System { get; set; }

	public bool IsActive { get; private set; }
	
	protected bool autoLogic = true;
	protected Runner player;
	protected Rigidbody2D rig;

	private void Start ()
	{
		player = FindObjectOfType<Runner>();

		gameObject.tag = "Powerup";

		SubStart();
	}

	protected virtual void SubStart()
	{

	}

	private void Update ()
	{
		if (autoLogic)
			transform.position += Vector3.left * Time.deltaTime * player.Speed * .5f;

		SubUpdate();
	}

	protected virtual void SubUpdate()
	{

	}


	private void OnTriggerExit2D(Collider2D coll)
	{
		if (autoLogic == false)
			return;

		switch (coll.gameObject.tag)
		{
		case "Fire":
			Destroy(gameObject);
			break;

		case "FireWall":
			if (TriggerSystem)
				System.SpawnRandomPowerup();
			break;
		}
	}


	public void Activate()
	{
		if (IsActive)
			return;

		// Set before counting so this instance is included, meaning one other active Powerup is
		// enough for the achievement.
		IsActive = true;

		CheckForMultiplePowerups();

		SubActivate();
	}

	protected void CheckForMultiplePowerups()
	{
		var powerups = FindObjectsOfType<Powerup>();
		var active = powerups.Where(o => o.IsActive).Count();

		// Finds every Powerup in the scene, so any still-active ones that have not been destroyed
		// count.
		if (active >= 2)
		{
			Debug.Log("Achievement unlocked");
			Social.ReportProgress("ACHIEVEMENT_ID_MULTIPLE_POWERUPS", 100, success => { });
		}
	}

	protected abstract void SubActivate();
}
