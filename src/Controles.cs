/*
 * Each frame turns the live touches on the on-screen GUITextures, or the accelerometer's x for the
 * tilt scheme, into throttle, brake and steering for the ControlCochePlayer on the Player-tagged
 * object. The scheme is read once in Start from the PlayerPrefs key "Control", defaulting to
 * "Botones_0".
 */
using UnityEngine;

public class Controles : MonoBehaviour {
	
	// Controles en pantalla, asignados en la escena
	public GUITexture boton_acelerador;
	public GUITexture boton_freno;
	public GUITexture boton_izquierda;
	public GUITexture boton_derecha;
	public GUITexture volante;
	
	private string control;				// Botones_0 || Volante || Acelerometro
	private ControlCochePlayer script_control_coche_player;
	
	void Start ()
	{
		control = PlayerPrefs.GetString("Control", "Botones_0");
		script_control_coche_player = GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer)) as ControlCochePlayer;
		
		// Sólo se muestra la dirección del control elegido
		boton_izquierda.gameObject.SetActive(control == "Botones_0");
		boton_derecha.gameObject.SetActive(control == "Botones_0");
		volante.gameObject.SetActive(control == "Volante");
	}
	
	void Update ()
	{
		// These reset every frame, so lifting all fingers gives zero input.
		float motor = 0;
		float freno = 0;
		float giro = 0;
		
		// Any live touch on a pedal sets it to 1, and for steering the last touch that hits a
		// control wins.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				continue;
			
			if (boton_acelerador.HitTest(touch.position))
				motor = 1;
			if (boton_freno.HitTest(touch.position))
				freno = 1;
			
			// Hidden elements still hit-test, so check the scheme too
			if (control == "Botones_0" && boton_izquierda.HitTest(touch.position))
				giro = -1;
			if (control == "Botones_0" && boton_derecha.HitTest(touch.position))
				giro = 1;
			
			if (control == "Volante" && volante.HitTest(touch.position))
			{
				Rect rect = volante.GetScreenRect();
				// On a wheel 200 pixels wide, a touch 50 pixels right of centre gives 0.5.
				giro = Mathf.Clamp((touch.position.x - rect.center.x) / (rect.width / 2), -1, 1);
			}
		}
		
		if (control == "Acelerometro")
			giro = Mathf.Clamp(Input.acceleration.x, -1, 1);
		
		script_control_coche_player.SetInputs(motor, freno, giro);
	}
	
	// Al pausar se sueltan los controles
	void OnDisable ()
	{
		if (script_control_coche_player != null)
			script_control_coche_player.SetInputs(0, 0, 0);
	}
}
