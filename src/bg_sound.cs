using UnityEngine;

public class bg_sound : MonoBehaviour {
	// The game's sound switch: 1 is sound on
	public static int sound = 1;
}
