/*
 * Scrolls a shared material's texture by uvAnimationRate per second. The offset keeps accumulating
 * while the renderer is disabled but is written only when it is enabled.
 */
using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2 (1f, 0f);
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;

	void LateUpdate () {
		uvOffset += (uvAnimationRate * Time.deltaTime);
		if (GetComponent<Renderer> ().enabled)
		{
			GetComponent<Renderer> ().sharedMaterial.SetTextureOffset (textureName, uvOffset);
		}
	}
}
