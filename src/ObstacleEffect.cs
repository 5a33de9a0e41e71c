/*
 * Moves a short-lived effect left at the base scroll speed while the game runs, and destroys it
 * after 0.55 s or once it passes x -37, whichever comes first.
 */
using UnityEngine;
using System.Collections;

public class ObstacleEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(LifeCycle());
	}
	
	// Update is called once per frame
	void Update () {
        if (LevelManager.startGame)
        {
            float moving = Time.deltaTime * LevelManager.baseVelocity;
            transform.localPosition = new Vector3(transform.localPosition.x - moving, transform.localPosition.y, transform.localPosition.z);
        }

        if (transform.localPosition.x < -37f) Destroy(gameObject);
	}

    IEnumerator LifeCycle()
    {
        yield return new WaitForSeconds(0.55f);
        Destroy(gameObject);
    }
}
