using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {
	public SpriteRenderer Background;
	// Use this for initialization
	void Start () {
		StartCoroutine(FadeIn());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator FadeIn()
	{
		// Holds the full splash for 1 s before fading.
		yield return new WaitForSeconds(1f);
		float alpha = 1f;
		
		// Each step waits 0.05 s, so the loop runs about 2 s. Alpha drops by 0.05 per step,
		// reaching 0 after 20 steps.
		for (int i = 0; i < 40; i++) // 40 is the duration of fading
		{
			alpha -= 0.05f;
			
			Background.color = new Color(1f, 1f, 1f, alpha);
			
			yield return new WaitForSeconds(0.05f);
		}
		
		// The scene switches only after the loop ends, about 3 s after Start.
		Application.LoadLevel("Intro");
		
	}
	
}
