/*
 * Stretches overlayTexture across the full screen on every GUI pass.
 */
using UnityEngine;

public class VignetteOverlay : MonoBehaviour {

	public Texture overlayTexture;

	public void OnGUI () {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
	}
}
