/*
 * Moves the camera behind the car picked in the selection scene, easing its yaw and height toward
 * the car each frame. Start activates one of five cars by
 * car_select_scean_script.car_select_count; any other count leaves target null and LateUpdate does
 * nothing.
 */
using UnityEngine;

public class follow : MonoBehaviour {
	
	private Transform target;
	public Transform target1;
	public GameObject car1;
	public Transform target2;
	public GameObject car2;
	public Transform target3;
	public GameObject car3;
	public Transform target4;
	public GameObject car4;
	public Transform target5;
	public GameObject car5;
	public static float distance ;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


	// Use this for initialization
	void Start () {

		switch (car_select_scean_script.car_select_count)
		{
		case 1:
				target = target1;
				car1.SetActive(true);
			break;
		case 2:
			target = target2;
			car2.SetActive(true);
			break;
		case 3:
			target = target3;
			car3.SetActive(true);
			break;
		case 4:
			target = target4;
			car4.SetActive(true);
			break;
		case 5:
			target = target5;
			car5.SetActive(true);
			break;
		}



		distance = 6;

	}
	
	/// <summary>
	/// Runs after all Update calls so the car has moved first. Yaw and height close a share of the
	/// gap each frame, e.g. rotationDamping 3 at 0.02 s closes 6%; the camera then sits distance
	/// behind the car along the eased yaw and looks at it.
	/// </summary>
	void LateUpdate () {
		
		if (!target) return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		transform.LookAt(target);


	}
}
