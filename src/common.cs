/*
 * Android back-key helpers meant to run every frame: while Escape is held, one loads the main
 * menu, the other car selection.
 */
using UnityEngine;

public class common : MonoBehaviour {
	#region Back
	public static void back_main_menu(){
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("main manu scean");
		}
	}
	public static void back_select_car () {
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel("car_select_scean");
		}
	}
	#endregion Back

}
