using UnityEngine;

[System.Serializable]
public class MenuAjustes_Y_Pausa : MonoBehaviour {

	/// <summary>
	/// Working copy of the car settings, shown on the sliders while paused; written back to
	/// ParametrosCoche only when Continue is released.
	/// </summary>
	private float ajuste_sensibilidad_controles;
	private float ajuste_input_frenos;
	private bool  ayuda_direccion_activada;

	/// <summary>
	/// Drawn by OnGUI only while true; set when the settings button is released and cleared by
	/// Continue or main menu.
	/// </summary>
	private bool  mostrar_menu_ajustes;

	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;

	public GUISkin mi_skin;

	/// <summary>
	/// Each flag records a touch that began on a visible button; the action runs later, on the
	/// first frame with no touches left, so it fires on release.
	/// </summary>
	private bool boton_menu_ajustes_pulsado;
	private bool boton_main_menu_pulsado;
	private bool boton_continuar_pulsado;
	private bool boton_ayuda_direccion_pulsado;
	private bool boton_restaurar_pulsado;
	private bool boton_sonido_motor_pulsado;
	private bool boton_sonido_musica_pulsado;

	public GUITexture boton_cambio_camara; //Para poder desactivar y activar el botón de cambio de cámara
	public GUITexture boton_menu_ajustes;
	public GUITexture boton_main_menu;
	public GUITexture boton_continuar;
	public GUITexture boton_ayuda_direccion;
	public GUITexture boton_restaurar;
	public GUIText    guitext_boton_main_menu;
	public GUIText    guitext_boton_continuar;
	public GUITexture boton_sonido_motor;
	public GUITexture boton_sonido_musica;

	public GUITexture marcar_silenciar_sonido_motor; //Para marcar el botón cuando se desactiva el sonido del motor
	public GUITexture marcar_silenciar_sonido_musica; //Para marcar el botón cuando se desactiva la música de la escena
	public GUITexture gui_seleccion_ayuda_direccion;

	public GameObject textos;
	public GUIText guitext_ayuda_direccion;
	public GUIText guitext_restaurar_configuracion;
	public GameObject hud_velocimetro;
	public GUITexture fondo_oscuro;

	public GameObject musica_escena; //Se necesita un game object para poderlo desactivar y activar

	public GameObject controles; //Se necesita un game object para poderlo desactivar y activar

	private GameObject[] array_sonidos_motor;
	private ControlSonidosMotor script_control_sonidos_motor;
	private ParametrosCoche script_parametros_coche;
	private Controles script_controles;
	private Vector2 input_position;
	private GameObject player;


	/// <summary>
	/// Skin and area sizes are computed once here from the screen size at load, so a later
	/// resolution or orientation change keeps the old layout.
	/// </summary>
	void  Awake (){
		EstablecerParametrosOnGUI();
		AjustarGUI();

	}

	void  Start (){
		// Needs exactly one object tagged Player carrying ParametrosCoche and ControlSonidosMotor;
		// without them the lines below throw.
		player = GameObject.FindGameObjectWithTag("Player");

		script_parametros_coche = (ParametrosCoche)player.GetComponent(typeof(ParametrosCoche));
		script_control_sonidos_motor = (ControlSonidosMotor)player.GetComponent(typeof(ControlSonidosMotor));

		ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
		script_controles = (Controles)GetComponent(typeof(Controles));
		ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
		ajuste_input_frenos = script_parametros_coche.GetInputFrenos();
	}


	void  Update (){
		//Comprobamos si estamos tocando cada botón del menú de ajustes
		for (int i = 0; i < Input.touchCount; i++){
			// Only the first frame of a touch counts, so a held finger cannot press a button
			// again, and the else-if chain lets one touch mark at most one button.
			if ( Input.GetTouch(i).phase == TouchPhase.Began ){
				input_position = Input.GetTouch(i).position;

				// The activeSelf check stops hidden buttons, whose screen rectangles still exist,
				// from taking touches.
				if ( boton_menu_ajustes.HitTest(input_position) && boton_menu_ajustes.gameObject.activeSelf == true ) {
					boton_menu_ajustes_pulsado = true;
				}
				else if ( boton_continuar.HitTest(input_position) && boton_continuar.gameObject.activeSelf == true)  {
					boton_continuar_pulsado = true;
				}
				else if ( boton_main_menu.HitTest(input_position) && boton_main_menu.gameObject.activeSelf == true)  {
					//Poner el botón menos luminoso
					float opacidad = 0.3f;
					// Color is a struct, so it is copied, changed and assigned back; setting .a on
					// the property directly would not compile.
					Color color_boton = boton_main_menu.color;
					color_boton.a = opacidad;
					boton_main_menu.color = color_boton;

					boton_main_menu_pulsado = true;
				}
				else if ( boton_ayuda_direccion.HitTest(input_position) && boton_ayuda_direccion.gameObject.activeSelf == true)  {
					boton_ayuda_direccion_pulsado = true;
				}
				else if ( boton_restaurar.HitTest(input_position) && boton_restaurar.gameObject.activeSelf == true)  {
					boton_restaurar_pulsado = true;
				}
				else if ( boton_sonido_motor.HitTest(input_position) && boton_sonido_motor.gameObject.activeSelf == true)  {
					boton_sonido_motor_pulsado = true;
				}
				else if ( boton_sonido_musica.HitTest(input_position) && boton_sonido_musica.gameObject.activeSelf == true)  {
					boton_sonido_musica_pulsado = true;
				}
			}
		}	

		//El botón del menú de ajustes ha sido pulsado
		if ( Input.touchCount == 0 && boton_menu_ajustes_pulsado == true ){

			mostrar_menu_ajustes = true;
			boton_menu_ajustes_pulsado = false;
			// A timeScale of 0 halts physics and time-scaled updates; the menu still works because
			// Update and OnGUI keep running while touches are read here.
			Time.timeScale = 0.0f;
			AudioListener.volume = 0.0f;

			boton_menu_ajustes.gameObject.SetActive(false);
			boton_continuar.gameObject.SetActive(true);
			boton_main_menu.gameObject.SetActive(true);
			boton_cambio_camara.gameObject.SetActive(false);
			boton_ayuda_direccion.gameObject.SetActive(true);
			boton_restaurar.gameObject.SetActive(true);
			guitext_boton_main_menu.gameObject.SetActive(true);
			guitext_boton_continuar.gameObject.SetActive(true);
			textos.SetActive(true);
			boton_sonido_motor.gameObject.SetActive(true);
			boton_sonido_musica.gameObject.SetActive(true);

			//Activa, si es necesario, la marca cuando la música de la escena está desactivada y se llama al menú
			if ( musica_escena.activeSelf == true){
				marcar_silenciar_sonido_musica.gameObject.SetActive(false);
			}
			else {
				marcar_silenciar_sonido_musica.gameObject.SetActive(true);
			}

			//Activa, si es necesario, la marca cuando el motor está desactivado y se llama al menú
			if ( script_control_sonidos_motor.EstadoSonidoMotor() == true ){
				marcar_silenciar_sonido_motor.gameObject.SetActive(false);
			}
			else {
				marcar_silenciar_sonido_motor.gameObject.SetActive(true);
			}

			hud_velocimetro.SetActive(false);
			controles.SetActive(false);
			// Disabling the Controles component as well as hiding its object stops steering input
			// while paused.
			script_controles.enabled = false;
			fondo_oscuro.gameObject.SetActive(true);

			// The tick reflects the working copy, which may already differ from the car if an
			// earlier pause changed it.
			if ( ayuda_direccion_activada == false ){
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
			}
			else {
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
			}
		}


		//El botón de continuar ha sido pulsado
		else if ( Input.touchCount == 0 && boton_continuar_pulsado == true ){
			mostrar_menu_ajustes = false;
			boton_continuar_pulsado = false;
			Time.timeScale = 1.0f;
			AudioListener.volume = 1.0f;
			
			boton_main_menu.gameObject.SetActive(false);
			boton_continuar.gameObject.SetActive(false);
			boton_menu_ajustes.gameObject.SetActive(true);
			boton_cambio_camara.gameObject.SetActive(true);
			boton_ayuda_direccion.gameObject.SetActive(false);
			boton_restaurar.gameObject.SetActive(false);
			guitext_boton_main_menu.gameObject.SetActive(false);
			guitext_boton_continuar.gameObject.SetActive(false);
			textos.SetActive(false);
			hud_velocimetro.SetActive(true);
			boton_sonido_motor.gameObject.SetActive(false);
			boton_sonido_musica.gameObject.SetActive(false);
			marcar_silenciar_sonido_musica.gameObject.SetActive(false);
			marcar_silenciar_sonido_motor.gameObject.SetActive(false);

			controles.SetActive(true);
			script_controles.enabled = true;
			fondo_oscuro.gameObject.SetActive(false);

			//Recuperamos la configuración anterior
			script_parametros_coche.SetSensibilidadControles(ajuste_sensibilidad_controles);
			script_parametros_coche.SetInputFrenos(ajuste_input_frenos);
			script_parametros_coche.SetAyudaDireccion(ayuda_direccion_activada);

			gui_seleccion_ayuda_direccion.gameObject.SetActive(false);

		}

		//El botón de salir al menú principal ha sido pulsado
		else if ( Input.touchCount == 0 && boton_main_menu_pulsado == true ){
			mostrar_menu_ajustes = false;
			boton_main_menu_pulsado = false;

			//Volvemos a poner el botón más luminoso
			float opacidad = 0.7f;
			// Brightness is restored before leaving because the button was dimmed at 0.3 on touch.
			Color color_boton = boton_main_menu.color;
			color_boton.a = opacidad;
			boton_main_menu.color = color_boton;

			VariablesGlobales.reproducir_musica = true;

			Application.LoadLevel("ESCENA_INTERMEDIA_INTERSTICIAL");
		}


		//El botón de activar/desactivar la ayuda de dirección ha sido pulsado
		else if ( Input.touchCount == 0 && boton_ayuda_direccion_pulsado == true ){
			boton_ayuda_direccion_pulsado = false;

			//Ayuda de dirección está activada, por tanto la desactivamos
			if ( ayuda_direccion_activada == true ){
				ayuda_direccion_activada = false;
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);

			} 
			//Ayuda de dirección está desactivada, por tanto la activamos
			else {
				ayuda_direccion_activada = true;
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
			}
		}

		//El botón de restaurar la configuración del los controles
		else if ( Input.touchCount == 0 && boton_restaurar_pulsado == true ){
			boton_restaurar_pulsado = false;
			// The tick is forced on here, before the car's defaults are read back just below,
			// regardless of their assist value.
			gui_seleccion_ayuda_direccion.gameObject.SetActive(true);

			script_parametros_coche.RestaurarParametrosIniciales();

			// Reloading the working copy from the car makes the sliders jump to the restored
			// defaults in the next OnGUI.
			ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
			ajuste_input_frenos = script_parametros_coche.GetInputFrenos();
			ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
		}

		//El botón de desactivar/activar el sonido del motor ha sido pulsado
		else if ( Input.touchCount == 0 && boton_sonido_motor_pulsado == true ){
			boton_sonido_motor_pulsado = false;

			//Sonido del motor activado, por tanto lo desactivamos
			if ( script_control_sonidos_motor.EstadoSonidoMotor() == true ){
				script_control_sonidos_motor.DesactivarSonidoMotor();
				marcar_silenciar_sonido_motor.gameObject.SetActive(true);
			} 

			//Sonido del motor desactivado, por tanto lo activamos
			else {
				script_control_sonidos_motor.ActivarSonidoMotor();
				marcar_silenciar_sonido_motor.gameObject.SetActive(false);
			}
		}

		//El botón de desactivar/activar la música de la escena ha sido pulsado
		else if ( Input.touchCount == 0 && boton_sonido_musica_pulsado == true ){
			boton_sonido_musica_pulsado = false;

			//La música de la escena está activada, por tanto la desactivamos
			if ( musica_escena.activeSelf ){ 
				musica_escena.SetActive(false);
				marcar_silenciar_sonido_musica.gameObject.SetActive(true);
			} 
			//La música de la escena está desactivada, por tanto la activamos
			else {
				musica_escena.SetActive(true);
				marcar_silenciar_sonido_musica.gameObject.SetActive(false);
			}
		}
	}


	void  OnGUI (){
		//Establecemos el GUI Skin
		GUI.skin = mi_skin;

		if (mostrar_menu_ajustes){

			//Establecemos el tamaño de los textos del GUISkin para este menú
			mi_skin.label.fontSize = Screen.width/40;

			// The area is placed by fractions of the screen: on a 1200x800 screen it starts at
			// (60, 80) and is 800 wide by 600 high.
			GUILayout.BeginArea (new Rect((pos_x_area), pos_y_area, ancho_area, alto_area));
		
			GUILayout.BeginVertical();
			{ 
				//Sensibilidad de los controles
				ajuste_sensibilidad_controles = GUILayout.HorizontalSlider(ajuste_sensibilidad_controles, 
				                                                           script_parametros_coche.GetMinSensibilidadControles(), 
				                                                           script_parametros_coche.GetMaxSensibilidadControles());
				
				// The colour is reset before each label because the shared skin may be altered by
				// other GUI code.
				mi_skin.label.normal.textColor = Color.white;
				GUILayout.Label("-   ADJUST CONTROL SENSITIVITY   +");
				GUILayout.Space (Screen.height*0.05f);
				//Input de los frenos
				ajuste_input_frenos = GUILayout.HorizontalSlider(ajuste_input_frenos, 
				                                                 script_parametros_coche.GetMinInputFrenos(), 
				                                                 script_parametros_coche.GetMaxInputFrenos());

				GUILayout.Label("-   ADJUST BRAKES  +");
			
			}
			GUILayout.EndVertical();

			GUILayout.EndArea ();
		}
	}

	public void EstablecerParametrosOnGUI(){
		//Establecemos algunos de los parámetros del GUISkin
		mi_skin.label.alignment = TextAnchor.MiddleCenter;
		mi_skin.label.fixedWidth = 0;
		mi_skin.label.normal.textColor = Color.white;
		mi_skin.label.fontSize = Screen.width/40;
		
		
		//Establecemos el tamaño y posición de las áreas de GUI
		ancho_area = Screen.width/1.5f;
		// Height is derived from width, not height, so the area keeps one aspect however tall the
		// screen is.
		alto_area = Screen.width/2;
		pos_x_area = Screen.width*0.05f;
		pos_y_area = Screen.height*0.1f;  


		//Establecemos los tamaños de los sliders
		mi_skin.horizontalSlider.fixedWidth = 0;
		// Slider track and thumb are sized to 1/30 of the width, a 40-pixel square thumb on a
		// 1200-wide screen, so they stay touchable at any resolution.
		mi_skin.horizontalSlider.fixedHeight = Screen.width/30;
		mi_skin.horizontalSliderThumb.fixedHeight = Screen.width/30;
		mi_skin.horizontalSliderThumb.fixedWidth = Screen.width/30;
	}

	public void AjustarGUI(){
		guitext_ayuda_direccion.text = TextoJuego.ayuda_direccion;
		guitext_restaurar_configuracion.text = TextoJuego.restaurar_configuracion;


	}
}
