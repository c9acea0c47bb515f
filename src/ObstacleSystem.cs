using UnityEngine;

public class ObstacleSystem : MonoBehaviour {

	// Prefabs
	public GameObject[] CeilingObstacles;
	public GameObject[] FloorObstacles;

	// Game references
	private Runner player;

	// Obstacle range
	public float MinSpawn = 1;
	public float MaxSpawn = 5;

	// Use this for initialization
	void Start () 
	{
		// Get reference
		player = FindObjectOfType<Runner>();

		// Initial spawn
		SpawnRandomObstacle();
	}

	// Spawn a random obstacle
	public void SpawnRandomObstacle()
	{
		// Random spawn type
		var spawnFloor = Random.Range(0, 2) == 1;

		// Floor obstacle
		if (spawnFloor)
		{
			// Select random
			var index = Random.Range(0, FloorObstacles.Length);

			// Spawn obstacle
			SpawnObstacle(FloorObstacles[index]);
		}
		// Ceil obstacle
		else
		{
			// Select random
			var index = Random.Range(0, CeilingObstacles.Length);

			// Spawn obstacle
			SpawnObstacle(CeilingObstacles[index]);
		}

	}

	private void SpawnObstacle(GameObject o)
	{
		// Instantiate obstacle
		var go = (GameObject)Instantiate(o, new Vector3(35 + Random.Range(MinSpawn, MaxSpawn), 0f), Quaternion.identity);
		var ob = go.GetComponent<Obstacle>();

		// Add reference
		ob.System = this;

		// Parent
		ob.transform.parent = this.transform;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!player.IsDead)
		{

		}
	}
}
