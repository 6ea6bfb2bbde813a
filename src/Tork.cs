/*
 * Sets the shared stop flag on hitting a "tigger"-tagged trigger or an object named "colider",
 * and, with sound on, plays a crash clip scaled by current speed.
 */
using UnityEngine;

public class Tork : MonoBehaviour {
	public static bool stop = false;
	//Crack_sound
	public static AudioSource Crack_source;
	public AudioClip Crack_sound;

	void Start()
	{
		stop = false; 
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "tigger" || coll.gameObject.name == "colider") {
			stop = true;
		}
		//sound
		if (bg_sound.sound == 1) {
			// Reuses the shared source only if it belongs to this object; otherwise adds a new one
			// here.
			if (Crack_source == null || Crack_source.gameObject != gameObject)
				Crack_source = gameObject.AddComponent<AudioSource> ();
			Crack_source.loop = false;
			Crack_source.clip = Crack_sound;
			Crack_source.pitch = 1;
			Crack_source.maxDistance = carcontroll.currentspeed / 360 * 5;
			Crack_source.minDistance = carcontroll.currentspeed / 360 * 5;
			Crack_source.volume = carcontroll.currentspeed / 360;
			Crack_source.Play ();
		}
	}

	void Update ()
	{
	}

}
