/*
 * Ends a run. On Start it adds the run's earnings to the saved t_money total and writes the total
 * back. Each frame it calls common.back_select_car and draws the points, the distance and the new
 * total.
 */
using UnityEngine;

public class finish_menu : MonoBehaviour {
	// The run's distance, summed by carcontroll
	public static float trav;
	private float t_money;

	void Start () {
		// The run earns 10 for each point
		t_money = PlayerPrefs.GetFloat ("t_money", 0) + carcontroll.point * 10;
		PlayerPrefs.SetFloat ("t_money", t_money);
	}

	void Update () {
		//Tooggle back
		common.back_select_car ();
	}

	void OnGUI () {
		GUIStyle font_finish = new GUIStyle (GUI.skin.GetStyle ("label"));
		font_finish.fontSize = Screen.width / 20;
		font_finish.normal.textColor = Color.white;
		font_finish.fontStyle = FontStyle.Bold;
		GUI.Label (new Rect (Screen.width / 3f, Screen.height / 5f, Screen.width, Screen.height), "Points " + carcontroll.point, font_finish);
		GUI.Label (new Rect (Screen.width / 3f, Screen.height * 2 / 5f, Screen.width, Screen.height), "Distance " + trav.ToString ("0.00"), font_finish);
		GUI.Label (new Rect (Screen.width / 3f, Screen.height * 3 / 5f, Screen.width, Screen.height), "$ " + t_money, font_finish);
	}
}
