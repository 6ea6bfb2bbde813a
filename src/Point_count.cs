/*
 * Shows the point count in an icon box at the bottom-left corner. When the car leaves a trigger
 * tagged "tigger" before Tork.stop is set, it lets carcontroll adjust speed from the points. The
 * label's offset and font size shrink as the number gains digits.
 */
using UnityEngine;

public class Point_count : MonoBehaviour {

	public Texture2D option;
	/// <summary>
	/// Label width and height: a fifth of the screen width, read once when the class is first used.
	/// </summary>
	private static float font_w_h = Screen.width/5;

	void OnTriggerExit(Collider coll)
	{
		//speed controll method Point=>spped
		if (coll.gameObject.tag == "tigger" && Tork.stop == false) {
			carcontroll.point_speed_controll ();
		}
	}
	void OnGUI ()
	{
		GUI.depth = 5;
		GUI.BeginGroup (new Rect (0 , Screen.height - Screen.width / 8 , Screen.width/8, Screen.width/8));
		Rect optionRect = new Rect (0, 0, Screen.width / 8, Screen.width / 8);
		GUI.DrawTexture (optionRect, option);
		GUIStyle font_point = new GUIStyle(GUI.skin.GetStyle("label"));
		font_point.fontSize = Screen.width / 20;
		font_point.normal.textColor = Color.white;
		//Font pos
		if (carcontroll.point >= 10 && carcontroll.point <= 99) {
			GUI.Label(new Rect(Screen.width / 27f  , Screen.width / 35f, font_w_h,  font_w_h), ""+carcontroll.point, font_point);
		}
		if (carcontroll.point >= 100 && carcontroll.point <= 999) {
			GUI.Label(new Rect(Screen.width / 40  , Screen.width / 35f, font_w_h,  font_w_h), ""+carcontroll.point, font_point);
		}
		if (carcontroll.point >= 1000 && carcontroll.point <= 9999) {
			font_point.fontSize = Screen.width / 22;
			GUI.Label(new Rect(Screen.width / 70  , Screen.width / 35f, font_w_h,  font_w_h), ""+carcontroll.point, font_point);
		}
		if (carcontroll.point >= 10000) {
			font_point.fontSize = Screen.width / 26;
			GUI.Label(new Rect(Screen.width / 90  , Screen.width / 30f, font_w_h,  font_w_h), ""+carcontroll.point, font_point);
		}
		if (carcontroll.point <= 9) {
			GUI.Label(new Rect(Screen.width / 20f  , Screen.width / 35f, font_w_h,  font_w_h), ""+carcontroll.point, font_point);
		}
		GUI.EndGroup ();
	}
}
