using UnityEngine;

public class SpawnBase : MonoBehaviour {
	public GameObject BasePrefab;
	public static float spawnTime=3.27f;
	private float spawnDelay;
	// Use this for initialization
	void Start () {
		// The first spawn is after 0.02 s, then one every spawnTime seconds. Changing the static
		// later does not retime this already-running repeat.
		InvokeRepeating("Spawn",0.02f,spawnTime);
	}
	
	// Update is called once per frame
	void Update () {

	}
	void Spawn ()
		{
				Instantiate(BasePrefab, transform.position, transform.rotation);
		}
}
