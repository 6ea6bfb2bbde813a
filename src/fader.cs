/*
 * Once start is set, covers the screen with a one-pixel texture of fadeColor whose alpha climbs on
 * each repaint, then loads fadeScean once alpha reaches 1.
 */
using UnityEngine;

public class fader : MonoBehaviour {
	public float fadeDamp;
	public string fadeScean;
	public Color fadeColor;
	public bool start;
	private float alpha = 0;
	private Texture2D fadeTex;

	void OnGUI () {
		if (!start)
			return;
		if (fadeTex == null) {
			// Made once, on the first drawn frame; later colour changes reach the screen only
			// through GUI.color.
			fadeTex = new Texture2D (1, 1);
			fadeTex.SetPixel (0, 0, fadeColor);
			fadeTex.Apply ();
		}
		GUI.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTex);
		// Eases toward 1.1, once a frame, so alpha reaches 1, where the next scene loads
		if (Event.current.type == EventType.Repaint)
			alpha = Mathf.Lerp (alpha, 1.1f, fadeDamp * Time.deltaTime);
		if (alpha >= 1) {
			Application.LoadLevel (fadeScean);
		}
	}
}
