using UnityEngine;


public class NosTankHud : MonoBehaviour
{
	
	/// <summary>
	/// Fill fraction of the gauge, kept static so other scripts can change it; Update holds it
	/// between 0.085 and 0.732.
	/// </summary>
	public static float barDisplay =0.085f; //between 0 to 1, and to avoid void start it (static control).
	public Texture2D emptyTex;   //create two textures in inspector, one of a full bar, one of the empty bar.
	
	public Texture2D fullTex;
	public Texture2D tank_roof;
	/// <summary>
	/// Set once from the screen width at first use, so the size stays the same if the resolution
	/// changes later.
	/// </summary>
	public static float sizex = Screen.width/6;  //size of the progress bar.
	public static float sizey = Screen.width/15;
	public Texture2D pause;
	private Texture2D fadeTex;
	void OnGUI ()
	{
		// Define gui depth


	
		
		
		GUI.depth=5;
		
		GUI.BeginGroup(new Rect(0,0,sizex,sizey));
		
			GUI.DrawTexture(new Rect(0,0,sizex,sizey),emptyTex);
		
			//second begin group, i create the mask , the mask takes the 'display' value and scales it to the full width of the bar.
			
			GUI.BeginGroup(new Rect(0,0,sizex*barDisplay,sizey));
		
				
				GUI.DrawTexture(new Rect(0,0,sizex,sizey),fullTex);
				GUI.EndGroup ();
			
		
			// Drawn after the fill so the roof texture lies on top of it.
			GUI.BeginGroup(new Rect(0,0,sizex,sizey));
				
				GUI.DrawTexture(new Rect(0,0,sizex,sizey),tank_roof);
			
			GUI.EndGroup ();
		GUI.EndGroup ();

		GUIStyle style = new GUIStyle(GUI.skin.GetStyle("label"));
		style.fontSize = Screen.width/42;
		style.normal.textColor = Color.white;
		style.fontStyle = FontStyle.Bold;
		GUI.Label(new Rect(Screen.width/100, sizey+Screen.width/200, sizex, sizex), "NOS Tanks", style);


		Rect rect = new Rect(sizex+Screen.width/100 ,Screen.width/200,Screen.width/15,Screen.width/15 );
		GUI.DrawTexture(rect ,pause);
		
		if (GUI.Button (rect,  string.Empty, new GUIStyle()))
		{
			// Pausing turns on pause_gui, whose Update sets timeScale to 0, and pauses the audio
			// that resume_f plays again.
			gameObject.GetComponent<pause_gui>().enabled = true;
			gameObject.GetComponent<background_loop>().enabled = false;
			Play_scean_script.back_button = true;
			Menu.admob.ShowBanner();
			carcontroll.nos_source.Pause();
			carcontroll.eng_source.Pause();
			
		}


		// Called last so the black overlay covers everything drawn earlier in this OnGUI.
		startFade();
	}
	
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
		if (barDisplay >= 0.731f){
			barDisplay = 0.732f;
		}
		if (barDisplay <= 0.085f){
			barDisplay = 0.085f;
		}
		
		
		
	}
	
	/// <summary>
	/// Starts above 1 so the screen stays fully black for a moment before the fade shows.
	/// </summary>
	public float alpha    = 1.1f;
	void startFade(){
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		if (fadeTex == null) {
			fadeTex = new Texture2D (1, 1);
			fadeTex.SetPixel (0, 0, Color.black);
			fadeTex.Apply ();
		}
		GUI.DrawTexture (new Rect (0, 0, 
		                           Screen.width ,
		                           Screen.height ), fadeTex);
		
		// Eases toward -0.1 rather than 0, so alpha actually reaches 0 instead of approaching it
		// forever.
		if (Event.current.type == EventType.Repaint)
			alpha = Mathf.Lerp (alpha, -0.1f,  .5f * Time.deltaTime);
	}
	
	
}
