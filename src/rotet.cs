using UnityEngine;

public class rotet : MonoBehaviour
{
		public rotet ()
		{
		}

		void Update ()
		{
				//Rorate X+ 100
				float v = Input.GetAxis ("Mouse X");

				//On Android touch
				if (Input.touchCount > 0) {
						v = Input.touches [0].deltaPosition.x;
						// Dragging spins the model against finger motion; otherwise it turns 100
						// degrees per second.
						gameObject.transform.Rotate (Vector3.up, v * -50 * Time.deltaTime);
				} else { //On PC Default rotet
						gameObject.transform.Rotate (Vector3.up * 100 * Time.deltaTime);
				}
		}
}
