/*
 * Ends the race once Tork.stop is set: each frame it disables the HUD, spawner and point counter
 * and saves the nitro bar, and once currentspeed is at or below zero it fades to scene after two
 * seconds. one_time_fade makes the fade coroutine start only once.
 */
using UnityEngine;
using System.Collections;

public class go_finish_scean : MonoBehaviour {
	
	public string scene;
	private bool one_time_fade;
	// Use this for initialization
	void Start () {
		one_time_fade = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Tork.stop) {
				GameObject.Find("Camera").GetComponent<Play_scean_script>().enabled = false;
				GameObject.Find("Camera").GetComponent<NosTankHud>().enabled = false;
				GameObject.Find("create_other_car").GetComponent<create_car>().enabled = false;
				GameObject.Find("Count collider").GetComponent<Point_count>().enabled = false;
				PlayerPrefs.SetFloat("barDisplay",NosTankHud.barDisplay);
				}
		if (Tork.stop && carcontroll.currentspeed <= 0.0f  && one_time_fade ) {
			StartCoroutine(fade_to_finish());
			one_time_fade = false;
		}
	}
	IEnumerator fade_to_finish() {
		yield return new WaitForSeconds (2);
		initiate.Fade (scene, Color.white, 0.5f);

	}

}
