/*
 * Keeps the scenery endless. Each frame it measures how far the view object is ahead of two city
 * pieces along z. Once a piece falls more than 500 units behind, it moves that piece 1297 units
 * forward. OnGUI also draws a speed overlay while boosting.
 */
using UnityEngine;


public class background_loop : MonoBehaviour
{
		public GameObject city1;
		public GameObject city2;
		public GameObject view;
		public Texture2D speed_bg_tx;
		private float city1_view;
		private float city2_view;

		public background_loop ()
		{
				
		}

		void Update ()
		{
				calculation ();
				logic ();
		}

		void calculation ()
		{
				city1_view = view.transform.position.z - city1.transform.position.z;
				city2_view = view.transform.position.z - city2.transform.position.z;

		}

		void logic ()
		{

				if (city1_view > 500) {
						// Translate without a space argument moves along the object's own z axis.
						city1.transform.Translate (new Vector3 (0, 0, 1297));
				}
		
				if (city2_view > 500) {
						city2.transform.Translate (new Vector3 (0, 0, 1297));
				}

		
		}

		void OnGUI ()
		{
				// While boosting, the camera pulls out toward 7; otherwise it eases back until
				// below 6. Once a frame, at the repaint.
				if (carcontroll.touch_true && NosTankHud.barDisplay > 0.085f && Tork.stop == false) {
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), speed_bg_tx);
						//Set Speed View
						if (follow.distance < 7 && Event.current.type == EventType.Repaint) {
								follow.distance += Time.deltaTime * 0.5f; 
						}
				} else if (follow.distance >= 6 && Event.current.type == EventType.Repaint) {
						follow.distance -= Time.deltaTime * 0.5f;
				}

		}

}
