using UnityEngine;

public class PowerupSystem : MonoBehaviour {

	// Prefabs
	public GameObject[] Powerups;

	// Spawn range
	public float MinSpawn = 30;
	public float MaxSpawn = 100;

	// Initial spawn time
	public float MinInitialTime = 20;
	public float MaxInitialTime = 30;

	// Probability
	public float SuperSpawnProbability = 0.01f;
	
	private float initialTime;

	// Use this for initialization
	void Start () 
	{
		initialTime = Random.Range(MinInitialTime, MaxInitialTime);
	}

	// Spawn a random powerup
	public void SpawnRandomPowerup()
	{
		// Probability to spawn ALL powerups
		var probability = Random.Range(0f, 1f);

		// Rarely every power-up spawns at once, bunched near the middle of the range. Only the
		// first of these can trigger further spawns.
		if (probability <= SuperSpawnProbability)
		{
			for (int i = 0; i < Powerups.Length; i++) 
			{
				SpawnPowerup(Powerups[i], i == 0, 0.1f);
			}
		}
		else
		{
			// Select random
			var index = Random.Range(0, Powerups.Length);
			
			// Spawn powerup
			SpawnPowerup(Powerups[index]);
		}
	}

	// Spawn a powerup in N units from player's position
	private void SpawnPowerup(GameObject o, bool canTrigger = true, float rangeFactor = 1f)
	{
		// rangeFactor shrinks the window around the midpoint. With 30 to 100 and a factor of 0.1,
		// positions fall in 61.5 to 68.5, plus 35.
		var range = (MaxSpawn - MinSpawn) / 2;

		// Update powerup
		var go = (GameObject)Instantiate(o, new Vector3(35 + Random.Range(MinSpawn + range * (1-rangeFactor), MaxSpawn - range * (1-rangeFactor)), Random.Range(-1f, 1f)), Quaternion.identity);
		var p = go.GetComponent<Powerup>();

		// Add reference
		p.System = this;

		// Parent
		p.transform.parent = this.transform;

		// Can activate other powerups?
		p.TriggerSystem = canTrigger;
	}

	// Update is called once per frame
	void Update () 
	{
		// The timed spawn happens once. After the timer goes negative it is never rearmed here.
		if (initialTime >= 0)
		{
			initialTime -= Time.deltaTime;

			if (initialTime < 0)
			{
				SpawnRandomPowerup();
			}
		}
	}
}
