/*
 * Drives the player car through four wheel colliders and handles its nitro boost, engine sound,
 * speedometer and crash spin. FixedUpdate runs control, which derives currentspeed from rear-left
 * wheel rpm, cuts motor torque at topspeed and steers by device tilt. Update syncs the wheel
 * meshes with the colliders, reads touches for boost and sets engine pitch. Several fields are
 * static so other scripts share them: topspeed and touch_true are both changed and read by
 * touch_work and point_speed_controll. The Tork.stop flag switches the car into its crash spin and
 * hides the speedometer.
 */
using UnityEngine;

public class carcontroll : MonoBehaviour {

	public WheelCollider wheel_fl;
	public WheelCollider wheel_fr;
	public WheelCollider wheel_rl;
	public WheelCollider wheel_rr;
	public Transform wheelfl_tran;
	public Transform wheelfr_tran;
	public Transform wheelrl_tran;
	public Transform wheelrr_tran;
	public float loweststeeratspeed = 50;
	public float lowspeedsteerangle = 10;
	public float highspeedsteerangle = 1;
	public float maxrevercspeed = 50;
    /// <summary>
    /// Shared with other scripts: Start resets it to 150, points raise it by 15 and touch boost
    /// raises it up to 360.
    /// </summary>
    public static float topspeed;
    public static float currentspeed = 0;
    private float maxtorque = 100;
	public int[] gearRatio;
	public Texture2D speed_meter;
	public Texture2D speed_point;
	private Vector2 needle_pivot;
	public static int point;
	/// <summary>
	/// Set while a touch boosts; point_speed_controll then neither raises topspeed nor refills the
	/// nitro bar.
	/// </summary>
	public static bool touch_true;
	private float MySidewayFriction;
	private float MyForwordFriction;
	private float SlipSidewayFriction;
	private float SlipForwordFriction;
	private int crash_spin;
	public static AudioSource nos_source;
	public AudioClip nos_sound;
	public static AudioSource eng_source;
	public AudioClip eng_sound;


	void Start () {
		Vector3 centerofmass = rigidbody.centerOfMass;
		centerofmass.y = -0.9f;
		centerofmass.z = 0.5f;
		rigidbody.centerOfMass = centerofmass;
		point = 0;
		topspeed = 150;
		touch_true = false;
		// Integer Random.Range excludes 6, so this gives 1 to 5, one per spin case in control.
		crash_spin = Random.Range(1, 6);
		finish_menu.trav = 0;
		SetVealu ();
		
	}

	/// <summary>
	/// Copies the rear-right wheel's inspector stiffness as normal grip, so the inspector values
	/// must be set before Start; the two small values are the slip grip.
	/// </summary>
	void SetVealu ()
	{
		MyForwordFriction = wheel_rr.forwardFriction.stiffness;
		MySidewayFriction = wheel_rr.sidewaysFriction.stiffness;
		SlipForwordFriction = 0.04f;
		SlipSidewayFriction = 0.085f;	
	}

	/// <summary>
	/// Runs before Start, so both sources exist before Update changes their mute or pitch; the
	/// nitro loop stays muted until touch_work unmutes it.
	/// </summary>
	void Awake () {
		nos_source = gameObject.AddComponent<AudioSource>();
		nos_source.loop = true;
		nos_source.clip = nos_sound;
		nos_source.mute = true;
		nos_source.pitch = 1;
		nos_source.maxDistance = 3000;
		nos_source.minDistance = 3000;
		eng_source = gameObject.AddComponent<AudioSource>();
		eng_source.loop = true;
		eng_source.clip = eng_sound;
		if(bg_sound.sound == 1){
			nos_source.Play();
			eng_source.Play();
		}else{
			nos_source.Pause();
			eng_source.Pause();
		}
	}
    void FixedUpdate () {

        control();

    }
	void Update () {
		// Spins each mesh rpm / 60 * 360 degrees per second, so 60 rpm turns it 360 degrees a
		// second.
		wheelfl_tran.Rotate (   wheel_fl.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelfr_tran.Rotate (   wheel_fr.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelrl_tran.Rotate (   wheel_rl.rpm/ 60 * 360 * Time.deltaTime, 0, 0);
		wheelrr_tran.Rotate (   wheel_rr.rpm/ 60 * 360 * Time.deltaTime, 0, 0);

		wheelfl_tran.localEulerAngles = new Vector3 (wheelfl_tran.localEulerAngles.x , wheel_fl.steerAngle -wheelfl_tran.localEulerAngles.z, wheelfl_tran.localEulerAngles.z);
		wheelfr_tran.localEulerAngles = new Vector3 (wheelfr_tran.localEulerAngles.x , wheel_fr.steerAngle -wheelfr_tran.localEulerAngles.z, wheelfr_tran.localEulerAngles.z);
	
		wheel_position ();
		touch_work ();
		EnginSound();
        // Distance total grows by speed * frame time / 1000 each frame.
        finish_menu.trav = finish_menu.trav + currentspeed * Time.deltaTime / 1000;
	}

	void control () {

        // Speed comes from rear-left rpm, not the rigidbody: radius 0.4 at 500 rpm gives 6 * 0.4 *
        // 500 * 60 / 1000 = 72.
        currentspeed = 6 * wheel_rl.radius * wheel_rl.rpm * 60 / 1000;
        currentspeed = Mathf.Round(currentspeed);

        // Torque is all or nothing, so raising topspeed is what lets points and boost speed the
        // car up.
        if (currentspeed < topspeed) {
			wheel_rr.motorTorque = maxtorque;
			wheel_rl.motorTorque = maxtorque;
		} else {	
			wheel_rr.motorTorque =0;
			wheel_rl.motorTorque =0;
		}


		// Lerp clamps its factor to 0..1: with the defaults a speed of 25 gives 5.5 degrees and 50
		// or more gives 1; an x tilt of 0.2 then makes 5.5 * 0.6 = 3.3.
		float speed = rigidbody.velocity.magnitude / loweststeeratspeed;
		float currentsteerangle = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, speed);							
		currentsteerangle  *= Input.acceleration.x * 3.0f;
		
		wheel_fl.steerAngle = currentsteerangle;
		wheel_fr.steerAngle = currentsteerangle;


		if (rigidbody.velocity.magnitude > 1) {
			SetRearSlip(SlipForwordFriction,SlipSidewayFriction);
		}else {
			wheel_fr.brakeTorque = 0;
			wheel_fl.brakeTorque = 0;
			SetRearSlip(1,1);
		}
		SetRearSlip(MyForwordFriction,MySidewayFriction);


		// After a crash the car is spun by hand about the crash_spin axis at twice currentspeed
		// degrees per second while the rear wheels brake and lose torque.
		if (Tork.stop) {
			switch (crash_spin) {
			case 1 :
				gameObject.transform.Rotate(Vector3.right*currentspeed *2* Time.deltaTime);
				break;
			case 2 :
				gameObject.transform.Rotate(Vector3.forward*currentspeed *2*Time.deltaTime);
				break;
			case 3 :
				gameObject.transform.Rotate(Vector3.forward*-currentspeed*2*Time.deltaTime);
				break;
			case 4 :
				gameObject.transform.Rotate(Vector3.forward*currentspeed *2*Time.deltaTime);
				gameObject.transform.Rotate(Vector3.up*currentspeed *Time.deltaTime);
				break;
			case 5 :
				gameObject.transform.Rotate(Vector3.forward*-currentspeed*2*Time.deltaTime);
				gameObject.transform.Rotate(Vector3.up*currentspeed *Time.deltaTime);
				break;
			}

			wheel_rr.brakeTorque = 50;
			wheel_rl.brakeTorque = 50;
			wheel_rr.motorTorque = 0;
			wheel_rl.motorTorque = 0;


		}
        
                
        
    }


    /// <summary>
    /// Each mesh sits one radius above the ray hit found within radius plus suspension distance, or
    /// hangs at full suspension drop when nothing is hit.
    /// </summary>
    void wheel_position () {
        RaycastHit hit;
        Vector3 position;


        if (Physics.Raycast(wheel_fl.transform.position, -wheel_fl.transform.up, out hit, wheel_fl.radius + wheel_fl.suspensionDistance)) {
			
            position = hit.point + wheel_fl.transform.up * wheel_fl.radius;
			
        } else {
			
            position = wheel_fl.transform.position - wheel_fl.transform.up*wheel_fl.suspensionDistance;
			
        }
        wheelfl_tran.position =  position;

        if (Physics.Raycast(wheel_fr.transform.position, -wheel_fr.transform.up, out hit, wheel_fr.radius + wheel_fr.suspensionDistance)) {
			
            position = hit.point + wheel_fr.transform.up * wheel_fr.radius;
			
        } else {
			
            position = wheel_fr.transform.position - wheel_fr.transform.up*wheel_fr.suspensionDistance;
			
        }
        wheelfr_tran.position =  position;


        if (Physics.Raycast(wheel_rl.transform.position, -wheel_rl.transform.up, out hit, wheel_rl.radius + wheel_rl.suspensionDistance)) {
			
            position = hit.point + wheel_rl.transform.up * wheel_rl.radius;
			
        } else {
			
            position = wheel_rl.transform.position - wheel_rl.transform.up*wheel_rl.suspensionDistance;
			
        }
        wheelrl_tran.position =  position;

        if (Physics.Raycast(wheel_rr.transform.position, -wheel_rr.transform.up, out hit, wheel_rr.radius + wheel_rr.suspensionDistance)) {
			
            position = hit.point + wheel_rr.transform.up * wheel_rr.radius;
			
        } else {
			
            position = wheel_rr.transform.position - wheel_rr.transform.up*wheel_rr.suspensionDistance;
			
        }
        wheelrr_tran.position =  position;
    }



	/// <summary>
	/// WheelFrictionCurve is a struct, so each curve must be assigned back after its stiffness
	/// changes; only the rear wheels are affected.
	/// </summary>
	void SetRearSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		WheelFrictionCurve rrForwardCurve = wheel_rr.forwardFriction;
		rrForwardCurve.stiffness =currentForwardFriction;
		wheel_rr.forwardFriction = rrForwardCurve;
		
		WheelFrictionCurve rlForwardCurve =wheel_rl.forwardFriction;
		rlForwardCurve.stiffness = currentForwardFriction;
		wheel_rl.forwardFriction = rlForwardCurve;
		
		WheelFrictionCurve rrSidewayCurve = wheel_rr.sidewaysFriction;
		rrSidewayCurve.stiffness = currentSidewayFriction;
		wheel_rr.sidewaysFriction = rrSidewayCurve;
		
		WheelFrictionCurve rlSidewayCurve = wheel_rl.sidewaysFriction;
		rlSidewayCurve.stiffness = currentSidewayFriction;
		wheel_rl.sidewaysFriction = rlSidewayCurve;
		
	}


    
    /// <summary>
    /// The speedometer is a square, a quarter of the screen width wide, in the bottom-right corner.
    /// </summary>
    void OnGUI () {

		if (!Tork.stop)
				{
					GUI.depth = 5;

			Rect speed_meter_rect = new Rect (Screen.width - Screen.width / 4,
                                     Screen.height - Screen.width / 4,
                                     Screen.width / 4,
                                     Screen.width / 4);

			GUI.DrawTexture(speed_meter_rect, speed_meter);

			float speed_arrow;

			// Needle angle; the Lerp factor is speed / 60, so the angle depends on speed alone.
			speed_arrow = Mathf.Lerp(0.0f, currentspeed/1.28f, currentspeed / 60);

			needle_pivot = new Vector2(Screen.width - Screen.width / 4f / 2f, Screen.height - Screen.width / 5.4f / 2.12f);

			// RotateAroundPivot turns the GUI matrix for later draws, so only the needle drawn
			// next rotates; a speed of 30 gives Lerp(0, 23.4375, 0.5), about 11.7 degrees.
			GUIUtility.RotateAroundPivot( speed_arrow, needle_pivot);

			Rect speed_point_rect = new Rect (Screen.width - Screen.width / 4,
			                          (Screen.height - Screen.width / 4.7f),
			                          (Screen.width / 4),
			                           (Screen.width / 4));

			GUI.DrawTexture(speed_point_rect, speed_point);
				}
	}

	/// <summary>
	/// Each call scores one point. topspeed grows by 15 while under 290 and not boosting, so from
	/// 150 it stops at 300; the spawn interval drops 0.2 while above 0.5, and the nitro bar refills
	/// while at or under 0.732.
	/// </summary>
	public static void point_speed_controll() {

		point ++ ;
		if (topspeed < 290 && !touch_true) {
			topspeed =topspeed+ 15;
		}
		if (create_car.time > 0.5f) {
			create_car.time = create_car.time - 0.2f;
		}
		if(!touch_true && NosTankHud.barDisplay<=0.732f){
			NosTankHud.barDisplay+=Time.deltaTime*2;
		}
	}

	/// <summary>
	/// Touching with over 0.085 nitro raises topspeed 30 per second up to about 360 and drains the
	/// bar 0.05 per second; after release topspeed falls at that rate while above 301, so a boost
	/// settles near 301.
	/// </summary>
	void touch_work () {

		if (!Tork.stop) {
						if (Input.touches.Length > 0 ) {
								if (NosTankHud.barDisplay > 0.085f) {

										if (topspeed < 360) {
												topspeed = topspeed + (Time.deltaTime * 30);
												nos_source.mute = false;
										}
				
										touch_true = true;
										NosTankHud.barDisplay -= Time.deltaTime * 0.05f;
				
								} else {
										nos_source.mute = true;
								}
				
								if (eng_source.pitch <= 3)
										eng_source.pitch += Time.deltaTime;
						} else {

								if (topspeed > 301) {

										topspeed = topspeed - (Time.deltaTime * 30); 

								} 
				
								nos_source.mute = true;
								touch_true = false;
						}
				

		}else {
			nos_source.mute = true;
		}

	
	}

	/// <summary>
	/// While running, pitch is speed over limit, e.g. 150 of 300 gives 0.5; after a crash it falls
	/// 1 per second until it drops below zero.
	/// </summary>
	void EnginSound() {
		if (Tork.stop) {
			if (eng_source.pitch >= 0.0f)
				eng_source.pitch -= Time.deltaTime;
		} else {
			eng_source.pitch = currentspeed / topspeed;
		}
	}

}
