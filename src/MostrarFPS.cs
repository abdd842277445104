/*
 * Shows a frames-per-second average, refreshed every half second, in a black label centred near
 * the bottom of the screen. Each frame adds timeScale/deltaTime to a sum, and on refresh the sum
 * is divided by the frame count. Layout sizes are fixed in Awake from the screen size.
 */
using UnityEngine;

public class MostrarFPS : MonoBehaviour {
	
		
		private float updateInterval = 0.5f;
		private float accum ;
		private int frames ;
		private float timeleft ;
		private string texto_fps ;
		
	
	private float Ancho_Pantalla ;
	
	private float Ancho_GUI_FRAMES ;
	private float Alto_GUI_FRAMES ;
	
	private float Posicion_X_FRAMES ;
	private float Posicion_Y_FRAMES ;
	
	public GUISkin MiSkin ;
	
	
	private ControlCochePlayer ScriptPlayer ;
	
	void Awake(){
		
		Ancho_Pantalla = Screen.width ;
		
		Ancho_GUI_FRAMES = Screen.width / 5 ;
		// Integer division: a 1280-wide screen gives a 256 by 36 label whose left edge sits at 640
		// - 128 = 512.
		Alto_GUI_FRAMES = Screen.width / 35 ;
		
		Posicion_X_FRAMES = Ancho_Pantalla / 2 -Ancho_GUI_FRAMES/2 ;
		Posicion_Y_FRAMES = Screen.height * 0.95f ;
	}
	
	// Use this for initialization
	void Start () {
		timeleft= updateInterval ;
		
		ScriptPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer)) as ControlCochePlayer ;
		
	}
	
	// Update is called once per frame
	void Update () {
		
			timeleft -= Time.deltaTime ;
			accum += Time.timeScale/Time.deltaTime ;
			++ frames;
		 
			// The text refreshes every 0.5 s; until the first refresh texto_fps is null and the label
			// reads "FPS : " alone.
			if (timeleft <= 0.0 ){
				timeleft = updateInterval ;
				texto_fps = "" +(accum/frames).ToString("f2");
				accum = 0;
				frames = 0 ;
			}
	}
	
	void OnGUI(){
			
			GUI.skin = MiSkin ;
			GUI.skin.label.normal.textColor = Color.black ;
			GUI.skin.label.fontSize = Screen.width/40 ;
		
			GUI.Label(new Rect(Posicion_X_FRAMES,Posicion_Y_FRAMES,Ancho_GUI_FRAMES,Alto_GUI_FRAMES),"FPS : " +texto_fps);
			
	}
}
