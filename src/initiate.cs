/*
 * Creates a "Fader" object whose fader component gets the target scene, color and damping, then
 * sets start to begin the fade.
 */
using UnityEngine;

public static class initiate  {
	#region FadeWithTexts
	public static void Fade (string Scene, Color color, float damp) {
		GameObject Fader = new GameObject(); 
		Fader.name = "Fader"; 
		Fader.AddComponent<fader>();

		fader _fader = Fader.GetComponent<fader>();
		_fader.fadeDamp = damp;
		_fader.fadeScean = Scene;
		_fader.fadeColor = color;
		_fader.start = true;
	}
	#endregion
}
