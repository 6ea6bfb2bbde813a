/*
 * Drives a traffic car with wheel colliders at a fixed torque up to its own topspeed. calculation
 * caches the spawn x as both start_position and target position, plus a share of the distance to
 * the tagged lane markers. detect_position, run each physics step after control, moves the target
 * x to 41.5 or 26 once the car is within a random 40 to 70 ahead of the camera, and destroys
 * other_car_position once it is 70 behind. control then steers toward the target and straightens
 * the car near it.
 */
using UnityEngine;

/// <summary>
/// Traffic car AI: drives forward below topspeed and, depending on lane_change, changes lane once it
/// is near the camera.
/// </summary>
public class run : MonoBehaviour {

	public WheelCollider wheel_fl;
	public WheelCollider wheel_fr;
	public WheelCollider wheel_rl;
	public WheelCollider wheel_rr;
	public Transform wheelfl_tran;
	public Transform wheelfr_tran;
	public Transform wheelrl_tran;
	public Transform wheelrr_tran;

	public float topspeed = 80;
	public float currentspeed;
	public GameObject other_car_position;
	public GameObject left_indecator;
	public GameObject right_indecator;
	private GameObject defarenc_right;
	private GameObject defarenc_left;
	private float right_destenc_value;
	private float left_destenc_value;
	private float position;
	private float start_position;
	private float maxtorque = 50;
	private int lane_change;
	private GameObject cam;
	

	void Start () {
		Vector3 centerofmass = rigidbody.centerOfMass;
		centerofmass.y = -0.9f;
		centerofmass.z = 0.5f;
		rigidbody.centerOfMass = centerofmass;
		// lane_change is 1, 2 or 3: lane change right, left, or stay in lane.
		lane_change = Random.Range(1,4);
		calculation ();
		
	}
	
	void FixedUpdate () {
		
		control ();
		detect_position ();
		
	}
	void Update () {
		
		wheelfl_tran.Rotate (   wheel_fl.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelfr_tran.Rotate (   wheel_fr.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelrl_tran.Rotate (   wheel_rl.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelrr_tran.Rotate (   wheel_rr.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		
		wheelfl_tran.localEulerAngles = new Vector3 (wheelfl_tran.localEulerAngles.x , wheel_fl.steerAngle -wheelfl_tran.localEulerAngles.z, wheelfl_tran.localEulerAngles.z);
		wheelfr_tran.localEulerAngles = new Vector3 (wheelfr_tran.localEulerAngles.x , wheel_fr.steerAngle -wheelfr_tran.localEulerAngles.z, wheelfr_tran.localEulerAngles.z);
		
	}
	
	void control () {
	
		currentspeed = 6 * wheel_rl.radius * wheel_rl.rpm * 60 / 1000;
		currentspeed = Mathf.Round(currentspeed);
		
		// A trigger hit sets rear brake torque, so after it the motor stays off here.
		if (currentspeed < topspeed && wheel_rr.brakeTorque == 0) {
			wheel_rr.motorTorque = maxtorque;
			wheel_rl.motorTorque = maxtorque;
		} else {	
			wheel_rr.motorTorque =0;
			wheel_rl.motorTorque =0;
		}

		// When the target lane is the start lane, or lane_change is 3, the car only holds course
		// around position.
		if (position == start_position || lane_change==3) {
			balenc();

		}

		if (position != start_position && lane_change==1) {

			// Steers right at 1 degree with the indicator on until x reaches the target minus
			// right_destenc_value; e.g. a start x of 30 with the right marker at 41.5 gives (41.5
			// - 30) / 2.3 = 5, so full steer stops at 36.5 and balenc_r_l eases the rest.
			if (transform.position.x < (position-right_destenc_value)) {
					wheel_fr.steerAngle = 1;
					wheel_fl.steerAngle = 1;
					right_indecator.GetComponent<Light>().enabled = true;
				
				}else{

					balenc_r_l ();

				}

		}

		if (position != start_position && lane_change==2) {
			
			// Mirror of the right change: steers left until x is within left_destenc_value of the
			// target.
			if (transform.position.x >( position+ left_destenc_value)) {

					wheel_fr.steerAngle = -1;
					wheel_fl.steerAngle = -1;
					left_indecator.GetComponent<Light>().enabled = true;

				}else{
					
					balenc_r_l ();
				}
		
		
		}


		
		
	}
	void detect_position () {
		
		// Distance ahead of the camera along z; the threshold is redrawn each physics step, so the
		// switch point varies between 40 and 70.
		float value = transform.position.z - cam.transform.position.z;
		int checking = Random.Range(40,70);

		if (value < checking ) {

			if (lane_change==1) {
					position = 41.5f;
			}else if(lane_change==2){
					position = 26;
			}

		}
		if(value < -70){
			Destroy(other_car_position);
		}
	}

	/// <summary>
	/// Nudges steering by 0.1 degree toward position; at exactly position the last angle is kept.
	/// </summary>
	void balenc () {

		if (transform.position.x > position) {
			wheel_fr.steerAngle = -0.1f;
			wheel_fl.steerAngle = -0.1f;
		}
		if (transform.position.x < position) {
			
			wheel_fr.steerAngle = 0.1f;
			wheel_fl.steerAngle = 0.1f;
		}
	}


	/// <summary>
	/// Eases every Euler angle toward zero by a deltaTime share per call, straightening the car
	/// after a lane change, then steers gently toward position like balenc and turns both
	/// indicators off.
	/// </summary>
	void balenc_r_l () {
		float wantedRotationAngle = 0;
		float currentRotationAngle =transform.eulerAngles.y;
		float currentRotationAngleZ =transform.eulerAngles.z;
		float currentRotationAngleX =transform.eulerAngles.x;

		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, 1 * Time.deltaTime);
		currentRotationAngleZ = Mathf.LerpAngle(currentRotationAngleZ, wantedRotationAngle, 1 * Time.deltaTime);
		currentRotationAngleX = Mathf.LerpAngle(currentRotationAngleX, wantedRotationAngle, 1 * Time.deltaTime);
		transform.eulerAngles = new Vector3(currentRotationAngleX,currentRotationAngle,currentRotationAngleZ);

		
		if (transform.position.x > position) {
			wheel_fr.steerAngle = -0.1f;
			wheel_fl.steerAngle = -0.1f;
		}
		if (transform.position.x < position) {
			
			wheel_fr.steerAngle = 0.1f;
			wheel_fl.steerAngle = 0.1f;
		}

		
		right_indecator.GetComponent<Light>().enabled = false;
		left_indecator.GetComponent<Light>().enabled = false;


	}
	
	/// <summary>
	/// Needs objects tagged leipt_right and leipt_left and one named Camera in the scene; the
	/// marker distances are divided by 2.3 so hard steering ends well before the marker.
	/// </summary>
	void calculation() {

		position = other_car_position.transform.position.x;
		start_position = other_car_position.transform.position.x;
		defarenc_right = GameObject.FindGameObjectWithTag ("leipt_right");
		defarenc_left = GameObject.FindGameObjectWithTag ("leipt_left");
		cam = GameObject.Find ("Camera");


					right_destenc_value = (defarenc_right.transform.position.x)-(other_car_position.transform.position.x);
					right_destenc_value = right_destenc_value / 2.3f;


					left_destenc_value = (other_car_position.transform.position.x)-(defarenc_left.transform.position.x);
					left_destenc_value = left_destenc_value / 2.3f;
	}


	/// <summary>
	/// Only the tigger2 tag brakes; front brakes are twice the rear, and control keeps the motor
	/// off once rear brake torque is nonzero.
	/// </summary>
	void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.tag == "tigger2") {
			wheel_rr.brakeTorque = 50;
			wheel_rl.brakeTorque = 50;
			wheel_fr.brakeTorque = 100;
			wheel_fl.brakeTorque = 100;
			wheel_rr.motorTorque = 0;
			wheel_rl.motorTorque = 0;
		}
	}
}
