using UnityEngine;
using System.Collections;

public class SpawnEnemy : MonoBehaviour {
	public GameObject enemyPrefab;
		private float spawnTime;			// The amount of time between each spawn.
	public static float startRage;
	public static float endRage;
	void Start () {
		// startRage and endRage are static and shared by all spawners, so set them before Start
		// runs.
		spawnTime=Random.Range(startRage,endRage);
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
				spawnTime=Random.Range(startRage,endRage);
				StartCoroutine (Spawn ());
				
	}
	

	

	
}
