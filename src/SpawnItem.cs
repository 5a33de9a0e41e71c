using UnityEngine;

public class SpawnItem : MonoBehaviour {
	public GameObject itemPrefab;
	public float spawnTime=12f;
	public float spawnDelay=18f;
	// Use this for initialization
	void Start () {
		
	
		// The first item comes after spawnDelay (18 s by default), then one every spawnTime (12
		// s). Both can be set in the Inspector.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Spawn ()
	{
		// Spawns at this spawner's own position and rotation.
		Instantiate (itemPrefab, transform.position, transform.rotation);
	}

}
