/*
 * Draws the pause overlay with resume, restart and menu buttons, and holds the game frozen while
 * the component is enabled. The pause button in NosTankHud enables it. resume_f undoes that: it
 * disables this component, re-enables background_loop, restarts time and audio, saves the NOS bar
 * value and hides the banner. Restart and menu are handed to Play_scean_script.
 */
using UnityEngine;

public class pause_gui : MonoBehaviour {
	public Texture2D pause_bg; 
	public Texture2D resume;  
	public Texture2D restart;  
	public Texture2D go_menu;  
	// Use this for initialization
	void Start () {
	
	}

	void Update() {
			// Set every frame, so any other change to timeScale during the pause is overridden;
			// resume_f disables this component before setting it back to 1.
			Time.timeScale = 0;
	
	
	}

	void OnGUI () {

	
		GUI.depth=4;
		GUI.DrawTexture (new Rect (0, 0,
		                           Screen.width ,
		                           Screen.height ), pause_bg);
		GUI.depth=3;
		// Screen sizes are ints, so the division truncates; at 1280x720 this gives x 320, y 180,
		// width 640, height 106, and the next two buttons sit about 110.8 pixels lower each.
		Rect resumeRect = new Rect (Screen.width/2 - Screen.width/2/2, Screen.height/4, Screen.width/2, Screen.width/2/6);
		GUI.DrawTexture (resumeRect, resume);
		Rect restartRect = new Rect (Screen.width/2 - Screen.width/2/2, (Screen.height/6.5F) + Screen.height/4, Screen.width/2, Screen.width/2/6);
		GUI.DrawTexture (restartRect, restart);
		Rect menuRect = new Rect (Screen.width/2 - Screen.width/2/2, (Screen.height/6.5F) + Screen.height/4+(Screen.height/6.5F), Screen.width/2, Screen.width/2/6);
		GUI.DrawTexture (menuRect, go_menu);


		
		// An empty GUIStyle makes the buttons invisible, so they act only as click areas over the
		// drawn textures.
		if (GUI.Button (resumeRect,  string.Empty, new GUIStyle()))
		{
			resume_f();
		}
		
		if (GUI.Button (restartRect,  string.Empty, new GUIStyle()))
		{
			Play_scean_script.restart_f();
		}
		
		if (GUI.Button (menuRect,  string.Empty, new GUIStyle()))
		{
			Play_scean_script.go_menu_f();
		}


	}

	public static void resume_f()
	{
		// Static, so it finds the object named "Camera" and expects it to hold both pause_gui and
		// background_loop.
		GameObject.Find ("Camera").GetComponent<pause_gui>().enabled = false;
		GameObject.Find ("Camera").GetComponent<background_loop>().enabled = true;
		Time.timeScale=1;
		PlayerPrefs.SetFloat("barDisplay",NosTankHud.barDisplay);
		Menu.admob.HideBanner();
		carcontroll.nos_source.Play();
		carcontroll.eng_source.Play();
		
	}
}
