/*
 * Scrolls a material's main texture sideways each frame. Speed starts at 0.1 and is shared by
 * every instance, so the texture moves one full width in 10 seconds.
 */
using UnityEngine;

public class sc1 : MonoBehaviour {
	
	public int materialIndex = 0;
	public static float speed= 0.1f;

	Vector2 uvAnimationRate = new Vector2(0, 0.0f);
	string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	

	void Update () {
		// This is rebuilt every frame, so a change to the static speed takes effect on the next
		// frame.
		uvAnimationRate =new Vector2( speed ,0.0f);
		
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		
		if (renderer.enabled)
		{
			renderer.materials[materialIndex].SetTextureOffset (textureName, uvOffset) ;
		}
	}
}
