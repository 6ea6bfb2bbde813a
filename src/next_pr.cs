/*
 * Draws next, previous and back buttons on the car selection screen. Next and previous step the
 * shared car_select_count through 1–5 with wraparound, and back loads the main menu. Start
 * restores the last chosen car from PlayerPrefs, defaulting to 1.
 */
using UnityEngine;

public class next_pr : MonoBehaviour
{
		public Texture2D next;
		public Texture2D prv;
		public Texture2D back;
		private float next_w = 7.0f;
		private float back_w = 4.0f;

		void OnGUI ()
		{
				// Sizes follow screen width. On a 1080-wide screen the button is 1080/7 ≈ 154 wide
				// and about 103 tall. It sits above the bottom edge by that height plus 154/2.6 ≈
				// 59.
				Rect nRect = new Rect (Screen.width - Screen.width / next_w, Screen.height - Screen.width / next_w / 1.5f - Screen.width / next_w / 2.6f, Screen.width / next_w, Screen.width / next_w / 1.5f);
				GUI.DrawTexture (nRect, next);
		
				Rect pRect = new Rect (0, Screen.height - Screen.width / next_w / 1.5f - Screen.width / next_w / 2.6f, Screen.width / next_w, Screen.width / next_w / 1.5f);
				GUI.DrawTexture (pRect, prv);

				Rect backRect = new Rect (0, (Screen.width/back_w)/6, Screen.width / back_w, (Screen.width/back_w) /3.018f);
				GUI.DrawTexture (backRect, back);
		
				// A GUI.Button with an empty style draws nothing; it only adds a click area over
				// the texture drawn above.
				if (GUI.Button (nRect, string.Empty, new GUIStyle ()))
				{
					next_car ();
				} 
				if (GUI.Button (pRect, string.Empty, new GUIStyle ()))
				{
					previous_car ();
				}
				if (GUI.Button (backRect, string.Empty, new GUIStyle ()))
				{
					Application.LoadLevel("main manu scean");
				}
		}

		void Start ()
		{
				car_select_scean_script.car_select_count = PlayerPrefs.GetInt ("car_select_count", 1);
		}

		void next_car ()
		{
				// The index wraps around: 5 goes to 1 here, and 1 goes to 5 in previous_car.
				if (car_select_scean_script.car_select_count < 5) {
						car_select_scean_script.car_select_count += 1;
				} else {
						car_select_scean_script.car_select_count = 1;
				}

		}

		void previous_car ()
		{
				if (car_select_scean_script.car_select_count > 1) {
						car_select_scean_script.car_select_count -= 1;
				} else {
						car_select_scean_script.car_select_count = 5;
				}
		}
}
