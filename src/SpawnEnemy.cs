using UnityEngine;
using System.Collections;

public class SpawnEnemy : MonoBehaviour {
	public GameObject enemyPrefab;
		private float spawnTime;			// The amount of time between each spawn.
	public static float startRange;
	public static float endRange;
	void Start () {
		// startRange and endRange are static and shared by all spawners, so set them before Start
		// runs.
		spawnTime=Random.Range(startRange,endRange);
						StartCoroutine (Spawn ());
		}

	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each pass waits, spawns, rolls a new wait, then starts a fresh coroutine. This gives an
	/// irregular interval that keeps going until the object is disabled.
	/// </summary>
	IEnumerator Spawn(){
				yield return new WaitForSeconds (spawnTime);
				Instantiate (enemyPrefab, transform.position, transform.rotation);
				spawnTime=Random.Range(startRange,endRange);
				StartCoroutine (Spawn ());
				
	}
	

	

	
}
