using UnityEngine;
using System.Collections;

/// <summary>
/// Lets the player choose one of three control schemes, saved in PlayerPrefs under "Control" with
/// "Botones_0" as the default.
/// </summary>
[System.Serializable]
public class EscenaOpcionesControlSetting : MonoBehaviour
{
	//GUITEXTURES DE LOS BOTONES
	public GUITexture boton_atras;
	public GUIText guitext_boton_atras;
	private bool boton_atras_pulsado = false;
	public GUITexture boton_control_botones_0;
	public GUITexture boton_control_volante_joystick;
	public GUITexture boton_control_acelerometro;
	private bool boton_control_botones_0_pulsado = false;
	private bool boton_control_volante_joystick_pulsado = false;
	private bool boton_control_acelerometro_pulsado = false;
	public GUITexture simbolo_activo_buttons_0;
	public GUITexture simbolo_activo_joystick;
	public GUITexture simbolo_activo_accelerometer;
	public GUIText info_control;

	//AUDIO PARA EFECTOS DE BOTONES
	private AudioSource efecto_sonido_boton = null;
	
	private Vector2 input_position;
	private bool cargando_escena = false;

	// Use this for initialization
	public virtual void Awake()
	{
		//COGEMOS DATO DEL CONTROL SI EXISTE, SI NO, SETTEAMOS POR DEFECTO EL CONTROL BUTTONS
		this.info_control.text = PlayerPrefs.GetString("Control", "Botones_0");
		//EJECUTA LAS ORDENES PARA AJUSTAR LOS ELEMENTOS DE INTERFACE
		this.AjustarGUI();
		// These calls read the stored setting, so they show the saved choice as soon as the scene
		// opens.
		this.MostrarSimboloBotonesActivos();
		this.EstablecerTextoInfo();
		//ASIGNAMOS LOS AUDIOSOURCE DE LOS BOTONES
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	public virtual void Update()
	{
		// Only the first button hit by a starting touch is flagged; each button acts when all
		// fingers are lifted.
				
		//BUCLE PARA COMPROBAR QUE BOTONES ESTAN AHORA PULSADOS
		for (int dedo_pulsado = 0; dedo_pulsado < Input.touchCount; dedo_pulsado++) {
			//OBTENER LA POSICION DEL PRIMER TOUCH
			if (Input.GetTouch(dedo_pulsado).phase == TouchPhase.Began) {
				input_position = Input.GetTouch(dedo_pulsado).position;
				//SI EL TOUCH SE HA EJECUTADO EN EL AREA DEL BOTONES, ACTIVA LA BANDERA
				if (boton_control_botones_0.HitTest(input_position)) {
					boton_control_botones_0_pulsado = true;
				} else if (boton_control_volante_joystick.HitTest(input_position)) {
					boton_control_volante_joystick_pulsado = true;
				} else if (boton_control_acelerometro.HitTest(input_position)) {
					boton_control_acelerometro_pulsado = true;
				} else if (boton_atras.HitTest(input_position)) {
					boton_atras_pulsado = true;
				}
			}
		}
		//REINICIAR FINALMENTE LAS BANDERAS
		if (Input.touchCount == 0) {
			//AQUI YA NO HAY NINGÚN DEDO TACADO EN LA PANTALLA
			if (boton_control_botones_0_pulsado == true) {
				//GENERAMOS EFECTO DE SONIDO DE CLICK
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				// Clearing the flag stops the same choice from being applied again on later
				// frames.
				boton_control_botones_0_pulsado = false;
				PlayerPrefs.SetString("Control", "Botones_0");
				this.EstablecerTextoInfo();
				this.MostrarSimboloBotonesActivos();
			} else if (boton_control_volante_joystick_pulsado == true) {
				//GENERAMOS EFECTO DE SONIDO DE CLICK
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				boton_control_volante_joystick_pulsado = false;
				PlayerPrefs.SetString("Control", "Volante");
				this.EstablecerTextoInfo();
				this.MostrarSimboloBotonesActivos();
			} else if (boton_control_acelerometro_pulsado == true) {
				//GENERAMOS EFECTO DE SONIDO DE CLICK
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
				boton_control_acelerometro_pulsado = false;
				PlayerPrefs.SetString("Control", "Acelerometro");
				this.EstablecerTextoInfo();
				this.MostrarSimboloBotonesActivos();
			} else if (boton_atras_pulsado == true) {
				// The back flag is not cleared, and only the cargando_escena guard prevents
				// repeated loads.
				StartCoroutine(this.CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
			}
		}
	}
	
	public virtual void EstablecerTextoInfo()
	{
		// The info text is set by the stored value; an unknown value leaves it as it was.
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0") {
			this.info_control.text = "Buttons mode 1 - Accelerator Manual";
		}
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante") {
			this.info_control.text = "Steering Wheel";
		} else if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro") {
			this.info_control.text = "Accelerometer";
		}
	}
	
	public virtual void MostrarSimboloBotonesActivos()
	{
		// Exactly one active symbol is shown for the three known values; any other stored value
		// leaves the symbols unchanged.
		if (PlayerPrefs.GetString("Control", "Botones_0") == "Botones_0") {
			simbolo_activo_buttons_0.enabled = true;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;
		} else if (PlayerPrefs.GetString("Control", "Botones_0") == "Volante") {
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_joystick.enabled = true;
			simbolo_activo_accelerometer.enabled = false;
		} else if (PlayerPrefs.GetString("Control", "Botones_0") == "Acelerometro") {
			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = true;
		}
	}
	
	//FUNCION PARA AJUSTAR LAS CADENAS DE TEXTO CON RESPECTO AL IDIOMA ELEGIDO DESDE LA CLASE 'TEXTOJUEGO'
	//LA MISMA SE EJECUTA EN SCRIPTS DE OTRAS ESCENAS
	public virtual void AjustarGUI()
	{
		this.guitext_boton_atras.text = TextoJuego.boton_atras;
	}
	
	//FUNCION PARA CARGAR LA ESCENA Y GENERAR EL SONIDO DE CLICK ANTES
	public virtual IEnumerator CargarEscena(string escena)
	{
		if (!cargando_escena) {
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
