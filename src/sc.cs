/*
 * Scrolls a material's main texture sideways each frame, at the shared static speed in texture
 * widths per second.
 */
using UnityEngine;

public class sc : MonoBehaviour {
	public int materialIndex = 0;
	/// <summary>
	/// This has no initializer, so it stays zero and nothing scrolls until other code assigns it.
	/// </summary>
	public static float speed;
	Vector2 uvAnimationRate = new Vector2(0, 0.0f);
	string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;

	// Update is called once per frame
	void Update () {
		uvAnimationRate =new Vector2( speed ,0.0f);

		uvOffset += ( uvAnimationRate * Time.deltaTime );
		
		// The offset keeps growing while the renderer is disabled, so the texture shows a later
		// position once it is enabled again.
		if (renderer.enabled)
		{
			renderer.materials[materialIndex].SetTextureOffset (textureName, uvOffset) ;
		}
	}
}
