using UnityEngine;

public class SpawnHole : MonoBehaviour {
	public GameObject enemyPrefab;
	private float spawnTime;
	public static float startRange;
	public static float endRange;
	private float spawnDelay=1f;
	// Use this for initialization
	void Start () {
		spawnTime = Random.Range (5f, 8f);
		// The first spawn is after 1 s, then one every 7 s. The random spawnTime is not passed
		// here.
		InvokeRepeating ("Spawn", spawnDelay, 7f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Spawn ()
	{
			Instantiate (enemyPrefab, transform.position, transform.rotation);
	}
}
