/*
 * Runs the car selection screen. Start loads ownership of cars 2–5 and the money total, and Update
 * slides the camera's x to the selected car. OnGUI shows the money, then either a play button for
 * an owned car, or a lock with a $1500 price and, if affordable, a buy button. car_select_count is
 * shared with next_pr, which changes it.
 */
using UnityEngine;

public class car_select_scean_script : MonoBehaviour {
	
	/// <summary>
	/// Selected car, 1 to 5; any other value leaves player_go unchanged in Update.
	/// </summary>
	public static int car_select_count = 1;
	/// <summary>
	/// Ownership flags, 1 meaning owned; car 1 starts owned and is never stored.
	/// </summary>
	private static int car1_h = 1;
	private static int car2_h;
	private static int car3_h;
	private static int car4_h;
	private static int car5_h;

	private static int car_h;
	private Transform player;
	public GameObject player_go;


	public Texture2D play;
	public Texture2D buy;
	public Texture2D lock_tx;
	public Color font_color;
	private float play_w = 3.0f;

	public static float t_money;

	// Use this for initialization
	void Start () 
	{
		Time.timeScale=1;
		car2_h = PlayerPrefs.GetInt("car2_h",0);     
		car3_h = PlayerPrefs.GetInt("car3_h",0);  
		car4_h = PlayerPrefs.GetInt("car4_h",0);  
		car5_h = PlayerPrefs.GetInt("car5_h",0);  

		t_money = PlayerPrefs.GetFloat("t_money",0);    
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Tooggle back
		common.back_main_menu ();

		//Chose gameobject for follow camera!
		switch (car_select_count) 
		{
		case 1:
			player_go = GameObject.Find ("car1");
			break;
		case 2:
			player_go = GameObject.Find ("car2");
			break;
		case 3:
			player_go = GameObject.Find ("car3");
			break;
		case 4:
			player_go = GameObject.Find ("car4");
			break;
		case 5:
			player_go = GameObject.Find ("car5");
			break;
		}
		player = player_go.transform;
		//camera follow x
		Vector3 v = transform.position;
		v.x = player.position.x;
		transform.position = v;

	}

	void OnGUI()
	{
		GUI.BeginGroup (new Rect (0 , Screen.width/4/2.1f ,Screen.width/4, (Screen.width/4)/3.018f));    
		GUIStyle font_money = new GUIStyle(GUI.skin.GetStyle("label"));
		font_money.fontSize = Screen.width/30;
		font_money.normal.textColor = font_color;
		font_money.fontStyle = FontStyle.Bold;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "  $ " + t_money, font_money);	

		GUI.EndGroup ();

		//Select to play  or Buy
		GUIStyle font_select_car = new GUIStyle(GUI.skin.GetStyle("label"));
		font_select_car.fontSize = Screen.width/18;
		font_select_car.normal.textColor = font_color;
		font_select_car.fontStyle = FontStyle.Bold;

		// Example: with car 3 selected and car3_h loaded as 0, every branch fails, car_h becomes 0
		// and the lock is shown.
		if (car1_h == 1 && car_select_count == 1) {
			car_h = 1;
		} else if (car2_h == 1 && car_select_count == 2) {
			car_h = 1;
		} else if (car3_h == 1 && car_select_count == 3) {
			car_h = 1;
		} else if (car4_h == 1 && car_select_count == 4) {
			car_h = 1;
		} else if (car5_h == 1 && car_select_count == 5) {
			car_h = 1;
		} else {
			car_h = 0;
		}

		if (car_h == 1){
			Rect playRect = new Rect (Screen.width /3f, Screen.height -  Screen.width/play_w/2.8f, Screen.width / play_w, (Screen.width/play_w) /2.8f);
			GUI.DrawTexture (playRect, play);
			if (GUI.Button (playRect, string.Empty, new GUIStyle ())) {
				// Saved so next_pr.Start restores this car when the screen is opened again.
				PlayerPrefs.SetInt("car_select_count",car_select_count);
				Application.LoadLevel ("play_scean");
				//******************ADD************************
				Menu.admob.HideBanner();
			}
		} else {
			GUI.DrawTexture (new Rect (Screen.width/2 - Screen.width/6/2 , Screen.height/2 - Screen.width/6/2, Screen.width/6 , Screen.width/6 ), lock_tx);
			GUI.Label (new Rect (Screen.width/2.4f  ,Screen.height/1.5f  , Screen.width, Screen.height), "$1500" ,font_select_car );
			// The buy button appears only with at least 1500, so a purchase leaves the total at
			// zero or more.
			if (car_select_scean_script.t_money >= 1500) 
			{
				Rect buyRect = new Rect (Screen.width /3f, Screen.height -  Screen.width/play_w/2.8f, Screen.width / play_w, (Screen.width/play_w) /3.5f);
				GUI.DrawTexture (buyRect, buy);
				if (GUI.Button (buyRect, string.Empty, new GUIStyle ())) {
					// Together these branches set just the selected car's flag. Car 1 never gets
					// here because it is owned.
					if (car_select_count == 2) {
						car2_h = 1;
						PlayerPrefs.SetInt("car2_h",car2_h);
					} else if (car_select_count == 3) {
						car3_h = 1;
						PlayerPrefs.SetInt("car3_h",car3_h);
					}
					if (car_select_count == 4) {
						car4_h = 1;
						PlayerPrefs.SetInt("car4_h",car4_h);
					}
					if (car_select_count == 5) {
						car5_h = 1;
						PlayerPrefs.SetInt("car5_h",car5_h);
					}
					// Money and ownership are both written to PlayerPrefs, so the purchase
					// survives a reload.
					t_money -= 1500.0f;
					PlayerPrefs.SetFloat("t_money",t_money);
				}
			}

		}
	}
		
}
