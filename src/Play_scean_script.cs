/*
 * Runs the play scene: Start keeps the screen awake, resets time scale and the pause flag, and
 * loads the saved nitro level and tutorial flag. On Android, Escape toggles between pausing (pause
 * menu on, background looping off, audio paused) and resuming through pause_gui. While tuto is 0,
 * a full-screen tutorial image is drawn and car spawning is held off for three seconds.
 */
using UnityEngine;
using System.Collections;

public class Play_scean_script : MonoBehaviour {
	private GameObject target;
	public Texture2D t_bg;
	/// <summary>
	/// Shared pause state: true while the pause menu is open, so the next Escape resumes instead of
	/// pausing again.
	/// </summary>
	public static bool back_button;
	private int tuto = 0;
	// Use this for initialization
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1; 
		back_button = false;
		NosTankHud.barDisplay = PlayerPrefs.GetFloat ("barDisplay",0);
		tuto = PlayerPrefs.GetInt ("tuto");
	}

	void Update ()
	{
		//Back and pause game
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) 
		{
			if (back_button == false) {
				back_button = true;
				gameObject.GetComponent<pause_gui> ().enabled = true;
				gameObject.GetComponent<background_loop> ().enabled = false;
				//Admobe
				Menu.admob.ShowBanner();
				carcontroll.nos_source.Pause ();
				carcontroll.eng_source.Pause ();
			} else {
				back_button = false;
				pause_gui.resume_f();
			}
		}

		
	}

	public static void restart_f()
	{
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		PlayerPrefs.SetFloat ("barDisplay",NosTankHud.barDisplay);
		GameObject.Find ("Camera").GetComponent<background_loop>().enabled=true;
		//Admobs
		Menu.admob.HideBanner();
	}

	public static void go_menu_f()
	{
		Application.LoadLevel ("car_select_scean");
		//Save nos on this level
		PlayerPrefs.SetFloat ("barDisplay",NosTankHud.barDisplay);
		Menu.admob.ShowBanner ();
	}	
	void OnGUI () {
		// Saved every GUI pass, so once end_tutorial sets tuto to 1 later runs skip the tutorial.
		PlayerPrefs.SetInt("tuto",tuto);
		if (tuto == 0) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width,Screen.height), t_bg);
			GameObject.Find("create_other_car").GetComponent<create_car>().enabled=false;
			StartCoroutine (end_tutorial());
		} else {
			GameObject.Find("create_other_car").GetComponent<create_car>().enabled=true;
		}
	}
	IEnumerator end_tutorial ()
	{
		yield return new WaitForSeconds (3);
		GameObject.Find("create_other_car").GetComponent<create_car>().enabled=true;
		tuto = 1;
	}
	
}
