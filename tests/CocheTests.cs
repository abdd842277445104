/*
 * Exercises the player car in ESCENA_JUGABLE: the generated circuit, the chosen model and weather,
 * the start wait and gears, and surface effects. It also covers damage from hits, the camera, the
 * pause settings, the steering controls, drifting and braking. Tests write PlayerPrefs or
 * VariablesGlobales before Iniciar, so the scene starts with those values. They then drive it with
 * Ordenes commands and compare component state and the Pantalla text. Helpers read speed and
 * rear-wheel slip, place the car, and search the terrain for a patch with a given tag. Maniobra
 * replays one scripted run under a fixed random seed, so two settings can be compared.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CocheTests : Prueba
{
	static ParametrosCoche Parametros () { return Jugador ().GetComponent<ParametrosCoche> (); }
	/// <summary>
	/// Converts m/s to km/h: 10 m/s reads as 36.
	/// </summary>
	static float Kmh () { return Jugador ().rigidbody.velocity.magnitude * 3.6f; }
	/// <summary>
	/// GameObject.Find returns only active objects, so this also tells whether an object is shown.
	/// </summary>
	static bool Visible (string nombre) { return GameObject.Find (nombre) != null; }

	static float Deslizamiento ()
	{
		WheelHit hit;
		Parametros ().GetWheelColliderTraseroDerecho ().GetGroundHit (out hit);
		// The absolute value makes slides to either side compare alike.
		return Mathf.Abs (hit.sidewaysSlip);
	}

	// Pone el coche en p, mirando a yaw grados y a v m/s
	static void Colocar (Vector3 p, float yaw, float v)
	{
		Transform t = Jugador ().transform;
		t.position = p;
		t.rotation = Quaternion.Euler (0, yaw, 0);
		// Velocity along the new forward axis, so the car travels the way it faces from the first
		// step.
		Jugador ().rigidbody.velocity = t.forward * v;
	}

	// Un sitio donde todo lo que pisa el coche, y algo más, lleva la etiqueta dada
	static Vector3 Sitio (string etiqueta)
	{
		// Scans a 10 m grid from -60 to 390 on x and z. At each point, nine rays are cast down
		// from 100 m high, spread 2 m apart on x and 4 m on z. All of them must hit a collider
		// with the tag. At x=100, z=200 the rays start at x 98/100/102 and z 196/200/204.
		RaycastHit hit;
		for (int x = -60; x < 400; x += 10)
			for (int z = -60; z < 400; z += 10)
			{
				bool libre = true;
				// The loop stops at the first miss, so one bad ray rejects the spot.
				for (int i = 0; i < 9 && libre; i++)
					libre = Physics.Raycast (new Vector3 (x + 2 * (i % 3 - 1), 100, z + 4 * (i / 3 - 1)), -Vector3.up, out hit, 200) && hit.collider.tag == etiqueta;
				// The centre ray is cast again to get the point. The car is set 0.1 m above it.
				if (libre && Physics.Raycast (new Vector3 (x, 100, z), -Vector3.up, out hit, 200)) return hit.point + Vector3.up * 0.1f;
			}
		// If no patch in the grid qualifies, the test fails here.
		throw new Exception ("no hay " + etiqueta);
	}

	[Fact]
	public void El_circuito_es_un_anillo_de_bloques_con_la_montana_en_la_primera_carrera ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Transform bloques = GameObject.Find ("Bloques").transform;
		int ancho = 0, largo = 0;
		// Blocks sit on a 100 m grid. The highest index on each axis plus one gives the grid size:
		// a block at x=300 makes ancho 4.
		foreach (Transform b in bloques) { ancho = Mathf.Max (ancho, (int)b.position.x / 100 + 1); largo = Mathf.Max (largo, (int)b.position.z / 100 + 1); }
		Assert.InRange (ancho, 3, 4);
		Assert.InRange (largo, 3, 4);
		// Every grid cell holds exactly one block.
		Assert.Equal (ancho * largo, bloques.childCount);
		foreach (Transform b in bloques)
		{
			// Border blocks form the active ring and inner blocks are inactive. Only the corners,
			// where both borders meet, are BloqueEsquina.
			bool borde_x = b.position.x == 0 || b.position.x == 100 * (ancho - 1), borde_z = b.position.z == 0 || b.position.z == 100 * (largo - 1);
			Assert.Equal (borde_x || borde_z, b.gameObject.activeSelf);
			Assert.Equal (borde_x && borde_z, b.name == "BloqueEsquina(Clone)");
		}
		Assert.True (Visible ("BaseMountain_0") && Visible ("FondoMountain_0") && Visible ("Abeto(Clone)"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PrimeraPartida"));
		Assert.NotEmpty (GameObject.FindGameObjectsWithTag ("Piedra"));
		foreach (GameObject checkpoint in Componente<GestionCheckPoints> ("GestionCheckPoints").GetCheckPoints ())
		{
			RaycastHit hit;
			// Casting down from 50 m above each checkpoint must find Tierra or Piedra. The hit
			// point must match the checkpoint to two decimal places.
			Assert.True (Physics.Raycast (checkpoint.transform.position + Vector3.up * 50, -Vector3.up, out hit, 100));
			Assert.Contains (hit.collider.tag, new[] { "Tierra", "Piedra" });
			Assert.Equal (0, Vector3.Distance (hit.point, checkpoint.transform.position), 2);
		}
	}

	[Theory]
	[InlineData (0, false, 87.5f, "CieloSoleado", 1f)]
	[InlineData (2, true, 82.5f, "CieloLluvia", 0.4f)]
	public void El_coche_elegido_sale_con_sus_mejoras_y_la_lluvia_le_quita_par (int coche, bool lluvia, float par, string cielo, float luz)
	{
		// Engine level 2 and aerodynamics level 1. With these, car 0 in sun has 87.5 torque and
		// car 2 in rain has 82.5.
		PlayerPrefs.SetInt ("MejorasEngine", 2);
		PlayerPrefs.SetInt ("MejorasAerodinamica", 1);
		VariablesGlobales.coche_seleccionado = coche;
		VariablesGlobales.lluvia_activa = lluvia;
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 0.1");
		Assert.Equal ("Coche_Rally_" + coche + "(Clone)", Jugador ().name);
		// The car spawns at (0, 0.1, 10) to two decimals, and the spawn marker no longer exists as
		// an active object.
		Assert.Equal (0, Vector3.Distance (new Vector3 (0, 0.1f, 10), Jugador ().transform.position), 2);
		Assert.False (Visible ("PuntoInstanciarPlayer"));
		Assert.Equal (par, Parametros ().GetEngineTorque ());
		Assert.Equal (cielo, RenderSettings.skybox.name);
		// Rain switches fog to exponential and ambient light to gray, dims Luz_1 to 0.4 and shows
		// the rain particles.
		Assert.Equal (lluvia ? FogMode.Exponential : FogMode.Linear, RenderSettings.fogMode);
		Assert.Equal (lluvia ? Color.gray : Color.white, RenderSettings.ambientLight);
		Assert.Equal (luz, Componente<Light> ("Luz_1").intensity);
		Assert.Equal (lluvia, Visible ("ParticulasLluvia"));
	}

	[Fact]
	public void El_coche_espera_la_salida_y_despues_acelera_y_sube_de_marcha ()
	{
		Iniciar ("ESCENA_JUGABLE");
		// The accelerator is held through the start wait. The car stays still while revs sit
		// between 7000 and 8500, and the clock stays hidden.
		Ordenes ("press BotonAcelerador", "wait 5.8");
		Assert.Equal (0, Jugador ().rigidbody.velocity.magnitude, 3);
		Assert.InRange (Jugador ().GetComponent<RPM> ().GetRpm (), 7000, 8500);
		Assert.Contains ("text Velocimetro: 0 Km/h\ntext Marchas: 1 Gear", Pantalla ());
		Assert.DoesNotContain ("Crono", Pantalla ());
		Ordenes ("wait 4.7");
		// GetMarchaActual counts from 0 while the HUD counts from 1, so index 1 shows as "2 Gear".
		Assert.Equal (1, Jugador ().GetComponent<ControlCochePlayer> ().GetMarchaActual ());
		string pantalla = Pantalla ();
		// The shown value lies within 1 below the true speed and never above it, as when the
		// fraction is dropped.
		Assert.InRange (int.Parse (Regex.Match (pantalla, @"Velocimetro: (\d+) Km/h").Groups[1].Value), Kmh () - 1, Kmh ());
		Assert.Contains ("text Marchas: 2 Gear", pantalla);
		Assert.Matches (@"text Crono: Tiempo : \d\d:\d\d", pantalla);
		// El tono sigue a las RPM del cuadro; la aguja, a las del anterior
		RPM rpm = Jugador ().GetComponent<RPM> ();
		float anterior = rpm.GetRpm ();
		Ordenes ("wait 0.02");
		// Example: at 6000 rpm the needle angle is 180 and the pitch is 6000 / 4000 = 1.5. At 1000
		// rpm the pitch is clamped up to 0.5.
		Assert.Equal (anterior * 0.03f, Componente<HUDAnalogico> ("HUDAnalogico").angulo, 2);
		Assert.Equal (Mathf.Clamp (rpm.GetRpm () / 4000, 0.5f, 2), Componente<AudioSource> ("SonidoMotor").pitch, 3);
	}

	[Theory]
	[InlineData ("Tierra", "EstelaTierra_0", 1f)]
	[InlineData ("BaseNieve", "EstelaNieve_0", 0.6f)]
	[InlineData ("Agua", "EstelaAgua_0", 1f)]
	public void Cada_suelo_deja_su_estela_y_da_su_agarre (string suelo, string estela, float agarre)
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 0.1");
		// Water has a named object to drop onto. The other surfaces are found by tag with Sitio.
		// The car faces +z at 8 m/s.
		Colocar (suelo == "Agua" ? GameObject.Find ("Agua").transform.position : Sitio (suelo), 0, 8);
		Ordenes ("wait 0.1");
		// Only the current surface's trail emits, at the car's speed to one decimal. Snow lowers
		// front sideways stiffness to 0.6.
		foreach (string nombre in new[] { "EstelaTierra_0", "EstelaNieve_0", "EstelaAgua_0" })
			Assert.Equal (nombre == estela, Componente<ParticleSystem> (nombre).enableEmission);
		Assert.Equal (Jugador ().rigidbody.velocity.magnitude, Componente<ParticleSystem> (estela).startSpeed, 1);
		Assert.Equal (agarre, Parametros ().GetWheelColliderDelanteroDerecho ().sidewaysFriction.stiffness, 3);
	}

	// Lanza el coche a v m/s contra una piedra y espera a que pueda volver a chocar
	void Golpe (float v)
	{
		// Always the first object tagged Piedra.
		Transform piedra = GameObject.FindGameObjectsWithTag ("Piedra")[0].transform;
		// The car starts 3 m plus 0.75 times the stone's x scale short of it on z, facing +z. A
		// scale of 2 puts it 4.5 m back.
		Colocar (piedra.position + new Vector3 (0, 0.1f, -0.75f * piedra.lossyScale.x - 3), 0, v);
		Ordenes ("wait 1.6");
	}

	[Fact]
	public void Los_golpes_fuertes_y_el_tiempo_fuera_de_pista_bajan_el_par_y_cambian_el_estado ()
	{
		PlayerPrefs.SetInt ("MejorasEngine", 2);
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 0.1");
		// After one 10 m/s hit and three at 25 m/s, the status is 1. One more 25 m/s hit jumps it
		// to 4, with torque 81.
		Golpe (10);
		for (int i = 0; i < 3; i++) Golpe (25);
		Assert.Contains ("texture HUDStatusMonoplaza [Status_1]", Pantalla ());
		Golpe (25);
		Assert.Contains ("texture HUDStatusMonoplaza [Status_4]", Pantalla ());
		Assert.Equal (81, Parametros ().GetEngineTorque ());
		// Parked on snow, the status steps from 4 to 5 between 6.9 and 7.1 s, and torque falls
		// from 81 to 77.
		Colocar (Sitio ("BaseNieve"), 0, 0);
		Ordenes ("wait 6.9");
		Assert.Contains ("[Status_4]", Pantalla ());
		Ordenes ("wait 0.2");
		Assert.Contains ("texture HUDStatusMonoplaza [Status_5]", Pantalla ());
		Assert.Equal (77, Parametros ().GetEngineTorque ());
	}

	[Fact]
	public void Tras_un_golpe_el_coche_queda_ante_la_piedra_y_con_la_direccion_sigue_su_camino ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 0.1");
		for (int i = 0; i < 3; i++) Golpe (25);
		// The accelerator is held from here on, so the fourth hit comes under throttle.
		Ordenes ("wait 1.2", "press BotonAcelerador");
		Golpe (25);
		Vector3 parado = Jugador ().transform.position;
		// The hit leaves the car short of the stone on z.
		Assert.True (parado.z < GameObject.FindGameObjectsWithTag ("Piedra")[0].transform.position.z);
		Assert.Contains ("texture HUDStatusMonoplaza [Status_4]", Pantalla ());
		// Steering right with throttle, the car clears it in 4 s: above 15 km/h and more than 6 m
		// from where it stopped.
		Ordenes ("press BotonDerecha", "wait 4");
		Assert.True (Kmh () > 15);
		Assert.True (Vector3.Distance (parado, Jugador ().transform.position) > 6);
	}

	[Fact]
	public void Tras_girar_a_la_derecha_la_camara_mira_como_el_coche_y_muestra_la_distancia_al_checkpoint ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 6.1", "press BotonAcelerador", "press BotonDerecha");
		Transform coche = Jugador ().transform;
		Vector3 checkpoint = Componente<GestionCheckPoints> ("GestionCheckPoints").GetCheckPoints ()[0].transform.position;
		// Gira hasta tener el checkpoint delante
		for (int i = 0; i < 200 && coche.InverseTransformPoint (checkpoint).x > 0; i++) Ordenes ("wait 0.02");
		Ordenes ("release BotonDerecha", "wait 0.5");
		Assert.InRange (coche.eulerAngles.y, 60, 180);
		// DeltaAngle handles the 0/360 wrap, so 359 and 1 count as 2 degrees apart.
		Assert.InRange (Mathf.DeltaAngle (coche.eulerAngles.y, Componente<CamaraCarSmooth> ("CamaraExterior").transform.eulerAngles.y), -3, 3);
		Assert.Matches (@"text IndicadorDistancia: \d+ m", Pantalla ());
	}

	[Fact]
	public void La_camara_sigue_al_coche_y_su_boton_cambia_altura_y_distancia ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 6", "press BotonAcelerador", "wait 2");
		CamaraCarSmooth camara = Componente<CamaraCarSmooth> ("CamaraExterior");
		// The start view plus three taps cycle heights 1, 1.4, 1.6, 1.2 and ground distances 6, 7,
		// 8, 6. The last values differ from the first, so the cycle is not a return to the start.
		float[] alturas = { 1, 1.4f, 1.6f, 1.2f }, distancias = { 6, 7, 8, 6 };
		for (int i = 0; i < 4; i++)
		{
			if (i > 0) Ordenes ("tap BotonCamara");
			Vector3 coche = Jugador ().transform.position, diferencia = camara.transform.position - coche;
			Assert.Equal (alturas[i], camara.altura);
			Assert.Equal (alturas[i], diferencia.y, 3);
			Assert.Equal (distancias[i], new Vector2 (diferencia.x, diferencia.z).magnitude, 3);
		}
		// El minimapa: un cuadrado del 8 % del ancho, centrado arriba
		Rect minimapa = Componente<Camera> ("CamaraMiniMap").pixelRect;
		// These sizes fit a 1280 px wide screen: 0.08 × 1280 = 102.4, and (1280 − 102.4) / 2 =
		// 588.8.
		Assert.Equal (588.8f, minimapa.x, 2);
		Assert.Equal (556.16f, minimapa.y, 2);
		Assert.Equal (102.4f, minimapa.width, 2);
		Assert.Equal (102.4f, minimapa.height, 2);
		Vector3 marcador = GameObject.Find ("MarcadorMiniMap").transform.position;
		// The minimap marker follows the car's z exactly.
		Assert.Equal (Jugador ().transform.position.z, marcador.z, 3);
	}

	[Fact]
	public void La_pausa_para_el_juego_y_continuar_guarda_los_ajustes ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 6", "press BotonAcelerador", "wait 1", "release BotonAcelerador", "tap BotonPausa");
		Vector3 posicion = Jugador ().transform.position;
		Ordenes ("wait 1");
		// With time scale 0 the car does not move, and the listener volume is 0.
		Assert.Equal (posicion, Jugador ().transform.position);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		string pantalla = Pantalla ();
		// Pause shows sensitivity (0.5–1.5, at 1) and brakes (50–150, at 100), plus the menu
		// buttons, and hides the driving controls.
		foreach (string texto in new[] { "slider 1 1 (0.5 - 1.5)", "slider 2 100 (50 - 150)", "texture BotonContinuar", "texture BotonMainMenu", "texture MarcaAyudaDireccion", "texture BotonRestaurar", "texture BotonSonidoMotor", "texture BotonSonidoMusica" })
			Assert.Contains (texto, pantalla);
		Assert.DoesNotContain ("BotonAcelerador", pantalla);
		// The marks read differently. The steering-help mark shows while help is on. The music
		// mark shows while music is off, and MusicaEscena is then gone.
		Ordenes ("slider 1 1.2", "slider 2 120", "tap BotonAyudaDireccion", "tap BotonSonidoMusica");
		Assert.DoesNotContain ("MarcaAyudaDireccion", Pantalla ());
		Assert.Contains ("texture MarcaSonidoMusica", Pantalla ());
		Assert.False (Visible ("MusicaEscena"));
		Ordenes ("tap BotonContinuar");
		// Continuar restores time and volume. It applies the new values to ParametrosCoche and
		// saves them to PlayerPrefs.
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.Contains ("texture BotonAcelerador", Pantalla ());
		Assert.Equal (1.2f, Parametros ().GetSensibilidadControles ());
		Assert.Equal (120, Parametros ().GetInputFrenos ());
		Assert.False (Parametros ().GetAyudaDireccion ());
		Assert.Equal (1.2f, PlayerPrefs.GetFloat ("SensibilidadControles"));
		Assert.Equal (120, PlayerPrefs.GetFloat ("AjustesInputFrenos"));
		// Default 1, so an unsaved key would fail.
		Assert.Equal (0, PlayerPrefs.GetInt ("AyudaDireccion", 1));
	}

	[Fact]
	public void Restaurar_vuelve_a_los_ajustes_iniciales_y_el_menu_principal_sale_al_anuncio ()
	{
		PlayerPrefs.SetFloat ("SensibilidadControles", 0.6f);
		PlayerPrefs.SetFloat ("AjustesInputFrenos", 60);
		PlayerPrefs.SetInt ("AyudaDireccion", 0);
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 0.1", "tap BotonPausa");
		// Stored values are read on load: sensitivity 0.6 and help off.
		Assert.Contains ("slider 1 0.6 (", Pantalla ());
		Assert.DoesNotContain ("MarcaAyudaDireccion", Pantalla ());
		Ordenes ("tap BotonRestaurar");
		Assert.Contains ("slider 1 1 (", Pantalla ());
		Assert.Contains ("slider 2 100 (", Pantalla ());
		Assert.Contains ("texture MarcaAyudaDireccion", Pantalla ());
		// Restaurar saves the defaults at once, before any Continuar.
		Assert.Equal (1, PlayerPrefs.GetFloat ("SensibilidadControles"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AyudaDireccion"));
		Ordenes ("tap BotonMainMenu");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
		Ordenes ("wait 0.1");
		// The interstitial scene sets the time scale back to 1 after leaving pause.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void El_boton_del_motor_para_y_vuelve_a_arrancar_su_sonido ()
	{
		Iniciar ("ESCENA_JUGABLE");
		// The first tap disables SonidoMotor, stops its AudioSource and shows the mark. The second
		// tap plus Continuar restarts it.
		Ordenes ("wait 1.1", "tap BotonPausa", "tap BotonSonidoMotor");
		ControlSonidosMotor control = Jugador ().GetComponent<ControlSonidosMotor> ();
		Assert.False (control.EstadoSonidoMotor ());
		Assert.False (Componente<SonidoMotor> ("SonidoMotor").enabled);
		Assert.False (Componente<AudioSource> ("SonidoMotor").isPlaying);
		Assert.Contains ("texture MarcaSonidoMotor", Pantalla ());
		Ordenes ("tap BotonSonidoMotor", "tap BotonContinuar", "wait 1.1");
		Assert.True (control.EstadoSonidoMotor ());
		Assert.True (Componente<SonidoMotor> ("SonidoMotor").enabled);
		Assert.True (Componente<AudioSource> ("SonidoMotor").isPlaying);
	}

	// Con el volante, un toque a media distancia del centro a la derecha es medio giro
	[Theory]
	[InlineData ("Botones_0", "press BotonIzquierda", 1f, -30f)]
	[InlineData ("Botones_0", "press BotonDerecha", 1.5f, 30f)]
	[InlineData ("Volante", "press 252 180", 1f, 15f)]
	[InlineData ("Volante", "press 252 180", 0.5f, 7.5f)]
	[InlineData ("Acelerometro", "tilt -0.5", 1.5f, -22.5f)]
	public void Cada_control_gira_las_ruedas_segun_la_sensibilidad (string control, string orden, float sensibilidad, float angulo)
	{
		// Buttons give ±30 degrees even at sensitivity 1.5. Wheel and tilt scale with input: half
		// deflection × 1 × 30 = 15, ×0.5 = 7.5, and tilt −0.5 × 1.5 × 30 = −22.5.
		PlayerPrefs.SetString ("Control", control);
		PlayerPrefs.SetFloat ("SensibilidadControles", sensibilidad);
		Iniciar ("ESCENA_JUGABLE");
		Ordenes (orden, "wait 0.1");
		// Tilt shows neither the buttons nor the wheel.
		Assert.Equal (control == "Botones_0", Pantalla ().Contains ("texture BotonIzquierda"));
		Assert.Equal (control == "Volante", Pantalla ().Contains ("texture Volante"));
		Assert.Equal (angulo, Parametros ().GetWheelColliderDelanteroIzquierdo ().steerAngle, 3);
	}

	[Fact]
	public void Un_giro_brusco_a_velocidad_hace_drifting_y_al_salir_da_mas_par_un_segundo ()
	{
		PlayerPrefs.SetInt ("MejorasEngine", 2);
		Iniciar ("ESCENA_JUGABLE");
		// After 5 s of throttle, a right turn lifts rear slip to the drifting threshold within 0.1
		// s. Trails appear and rear stiffness drops to 0.4.
		Ordenes ("wait 6", "press BotonAcelerador", "wait 5", "press BotonDerecha", "wait 0.1");
		Assert.True (Deslizamiento () >= Parametros ().GetSidewaysSlipMinimoDrifting ());
		Assert.True (Visible ("DerrapeAsfalto_0") && Visible ("TrailDerrape"));
		Assert.Equal (0.4f, Parametros ().GetWheelColliderTraseroDerecho ().sidewaysFriction.stiffness, 3);
		// Al acabar el drifting, un segundo con engine_torque_salida_drifting
		while (Deslizamiento () >= Parametros ().GetSidewaysSlipMinimoDrifting () && Time.time < 20) Ordenes ("wait 0.02");
		Ordenes ("wait 0.02");
		Assert.Equal (100, Parametros ().GetEngineTorque ());
		Ordenes ("wait 0.9");
		Assert.Equal (100, Parametros ().GetEngineTorque ());
		Ordenes ("wait 0.2");
		// The exit boost holds 100 at 0.92 s after the drift ends. By 1.12 s torque is back to 85.
		Assert.Equal (85, Parametros ().GetEngineTorque ());
	}

	// Con la misma semilla y un ajuste guardado, acelera 4 s desde la salida y, sin gas, mantiene el botón s segundos;
	// da el mayor valor de la medida
	float Maniobra (Action ajuste, string boton, float s, Func<float> medida)
	{
		// A fixed seed gives both runs of a comparison the same random state.
		UnityEngine.Random.seed = 7;
		ajuste ();
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 6", "press BotonAcelerador", "wait 4", "release BotonAcelerador", "press " + boton);
		float maximo = 0;
		// s × 50 steps of 0.02 s cover s seconds: s = 6 gives 300 samples. Since maximo starts at
		// 0, the result is never negative.
		for (int i = 0; i < s * 50; i++) { Ordenes ("wait 0.02"); maximo = Mathf.Max (maximo, medida ()); }
		return maximo;
	}

	[Fact]
	public void Con_mas_freno_el_coche_para_antes ()
	{
		// The largest z reached stands for how far the car got.
		Func<float> recorrido = () => Jugador ().transform.position.z;
		float suave = Maniobra (() => PlayerPrefs.SetFloat ("AjustesInputFrenos", 50), "BotonFreno", 6, recorrido);
		float fuerte = Maniobra (() => PlayerPrefs.SetFloat ("AjustesInputFrenos", 150), "BotonFreno", 6, recorrido);
		// Strong brakes must stop more than 20 m sooner. On failure, both values go into the
		// message.
		Assert.True (fuerte < suave - 20, fuerte + " " + suave);
	}

	[Fact]
	public void La_ayuda_de_direccion_reduce_el_derrape ()
	{
		float sin_ayuda = Maniobra (() => PlayerPrefs.SetInt ("AyudaDireccion", 0), "BotonDerecha", 1, Deslizamiento);
		float con_ayuda = Maniobra (() => PlayerPrefs.SetInt ("AyudaDireccion", 1), "BotonDerecha", 1, Deslizamiento);
		// Steering help must cut peak slip by more than 20 %.
		Assert.True (con_ayuda < sin_ayuda * 0.8f, con_ayuda + " " + sin_ayuda);
	}

	[Fact]
	public void Con_la_primera_mas_corta_sube_de_marcha_antes ()
	{
		// With first gear at 60, the first upshift comes between 60 and 62 km/h. Time.time 20 caps
		// the wait.
		PlayerPrefs.SetFloat ("Marcha_1", 60);
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 6", "press BotonAcelerador");
		while (Jugador ().GetComponent<ControlCochePlayer> ().GetMarchaActual () == 0 && Time.time < 20) Ordenes ("wait 0.02");
		Assert.InRange (Kmh (), 60, 62);
	}
}
