using UnityEngine;

public class SpawnBoom : MonoBehaviour {
	public GameObject enemyPrefab;
	private float spawnTime;
	public static float startRange;
	public static float endRange;
	private float spawnDelay=10f;
	// Use this for initialization
	void Start () {
		spawnTime = Random.Range (8f, 10f);
		// The first spawn is after 10 s, then one every 8 s. The random spawnTime is not passed
		// here.
		InvokeRepeating ("Spawn", spawnDelay, 8f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Spawn ()
	{
			Instantiate (enemyPrefab, transform.position, transform.rotation);
	}
}
