using UnityEngine;

public class SpawnDog : MonoBehaviour {
	public GameObject enemyPrefab;
	private float spawnTime;
	public static float startRange;
	public static float endRange;
	private float spawnDelay=4f;
	// Use this for initialization
	void Start () {
		spawnTime = Random.Range (6f, 8f);
		// The interval is rolled once per instance, between 6 and 8 s, and then stays fixed. The
		// first spawn is after 4 s.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Spawn ()
	{
			Instantiate (enemyPrefab, transform.position, transform.rotation);
	}
}
