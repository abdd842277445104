/*
 * Maps scene names to builder methods in Motor.escenas. Each builder creates the scene's objects
 * and fills the fields of that scene's script. It also adds the six player car prefabs to
 * Resources.tabla, but only while that table is empty. niveles_coches is the shared data here:
 * SeleccionCoche draws its bars from it, and Coche in the race-scene file turns it into mass,
 * torque, drag and gearing. The race scene itself is built in the other part of this partial
 * class.
 */
using UnityEngine;
using static Construir;

// La tabla de escenas que carga el código, con lo que sus scripts alcanzan
public static partial class Escenas
{
	// Niveles de cada coche, como dicen sus barras: velocidad máxima, caja de cambios, potencia, peso
	public static readonly int[,] niveles_coches = { { 0, 0, 0, 2 }, { 1, 0, 1, 2 }, { 1, 1, 1, 1 }, { 2, 1, 1, 1 }, { 2, 2, 2, 1 }, { 2, 2, 2, 0 } };
	/// <summary>
	/// Names for the four columns of niveles_coches, in the same order. They are used to name the
	/// bar images.
	/// </summary>
	static readonly string[] caracteristicas = { "VelocidadMaxima", "CajaCambios", "Potencia", "Peso" };

	/// <summary>
	/// The scene entries are reassigned on every call. The car prefabs are added only when
	/// Resources.tabla is empty, so calling this again leaves the existing entries untouched.
	/// </summary>
	public static void Registrar ()
	{
		Motor.escenas["MENU_PRINCIPAL"] = MenuPrincipal;
		Motor.escenas["ESCENA_SELECCION_COCHE"] = SeleccionCoche;
		Motor.escenas["ESCENA_PRECARGA"] = Precarga;
		Motor.escenas["ESCENA_JUGABLE"] = Jugable;
		Motor.escenas["ESCENA_RESULTADO_CARRERA"] = ResultadoCarrera;
		Motor.escenas["ESCENA_INTERMEDIA_INTERSTICIAL"] = IntermediaIntersticial;
		Motor.escenas["ESCENA_LOGROS_Y_ESTADISTICAS"] = LogrosYEstadisticas;
		Motor.escenas["MENU_OPTIONS_CONTROL_SETTINGS"] = OpcionesControl;
		Motor.escenas["ESCENA_REGLAJES_CAJA_CAMBIOS"] = ReglajesCajaCambios;
		// Copying i into coche gives each lambda its own value. Capturing the for variable
		// directly would share one variable across all six lambdas.
		if (Resources.tabla.Count == 0)
			for (int i = 0; i < 6; i++) { int coche = i; Resources.tabla["Coches_Player/Coche_Rally_" + i] = Motor.Prefab (() => Coche (coche)); }
	}

	static void MenuPrincipal ()
	{
		// The title subtitle pulses in brightness (speed 3, range 0.3). The logo swings up to 15
		// degrees, and the flash object has tiempo 1.
		EscenaPresentacion presentacion = Poner<EscenaPresentacion> (Objeto ("Logic"));
		presentacion.subtitulo = Texto ("Subtitulo", 0.5f, 0.3f);
		IluminacionPeriodicaGUIText brillo = Poner<IluminacionPeriodicaGUIText> (presentacion.subtitulo.gameObject);
		brillo.velocidad = 3; brillo.rango = 0.3f;
		GiroPeriodico giro = Poner<GiroPeriodico> (Objeto ("Logo", null, 0, 1, 5));
		giro.velocidad_rotacion = 2; giro.angulo_maximo = 15;
		Poner<Autodestruir> (Objeto ("Destello")).tiempo = 1;

		GameObject botones_hard = Objeto ("BotonesHard");
		// These objects are tagged so other code can find them by tag.
		botones_hard.tag = "BotonesHard";
		Poner<BotonesHard> (botones_hard);
		GameObject musica = Objeto ("MusicaFondo");
		musica.tag = "ObjetoMusicaFondo";
		Poner<MusicaFondo> (musica).sound_clip = Clip ("MusicaFondo", 60);
	}

	static void SeleccionCoche ()
	{
		GameObject logic = Objeto ("Logic");
		Sonido (logic, "Click");
		EscenaSeleccionCoche seleccion = Poner<EscenaSeleccionCoche> (logic);
		seleccion.clip_sonido_boton = Clip ("Click");
		seleccion.clip_sonido_comprar = Clip ("Comprar");
		seleccion.color_nivel_bajo = Color.red;
		seleccion.color_nivel_medio = new Color (1, 0.8f, 0);
		seleccion.color_nivel_alto = Color.green;
		seleccion.guitext_velocidad_maxima = Texto ("TextoVelocidadMaxima", 0.1f, 0.8f);
		seleccion.guitext_caja_cambios = Texto ("TextoCajaCambios", 0.1f, 0.72f);
		seleccion.guitext_potencia = Texto ("TextoPotencia", 0.1f, 0.64f);
		seleccion.guitext_peso = Texto ("TextoPeso", 0.1f, 0.56f);
		seleccion.texto_experiencia = Texto ("TextoExperiencia", 0.5f, 0.95f);
		seleccion.texto_desbloqueo = Texto ("TextoDesbloqueo", 0.5f, 0.45f);
		seleccion.boton_iniciar_carrera = Imagen ("BotonIniciar", 0.5f, 0.1f);
		Poner<IluminacionPeriodicaGUITexture> (seleccion.boton_iniciar_carrera.gameObject).rango = 0.2f;
		seleccion.guitext_boton_iniciar_carrera = Texto ("TextoBotonIniciar", 0.5f, 0.1f);
		seleccion.boton_flecha_izquierda = Imagen ("FlechaIzquierda", 0.1f, 0.4f, 80, 80);
		seleccion.boton_flecha_derecha = Imagen ("FlechaDerecha", 0.9f, 0.4f, 80, 80);
		seleccion.boton_logros = Imagen ("BotonLogros", 0.1f, 0.1f);
		seleccion.boton_opciones_control = Imagen ("BotonOpcionesControl", 0.3f, 0.1f);
		seleccion.boton_salir = Imagen ("BotonSalir", 0.9f, 0.1f);
		seleccion.guitext_boton_salir = Texto ("TextoBotonSalir", 0.9f, 0.1f);

		// Un modelo y un juego de barras por coche; sólo el primero a la vista
		seleccion.array_modelos_coches = new GameObject[6];
		seleccion.array_barras_caracteristicas_coches = new GameObject[6];
		// Each car gets a model and a bar group. Models 1 to 5 start inactive.
		for (int coche = 0; coche < 6; coche++)
		{
			seleccion.array_modelos_coches[coche] = Objeto ("Modelo_" + coche);
			if (coche > 0) Inactivo (seleccion.array_modelos_coches[coche]);
			GameObject barras = seleccion.array_barras_caracteristicas_coches[coche] = Objeto ("Barras_" + coche);
			// A characteristic at level n gets n + 1 bars. Bars step 0.05 right per level and 0.08
			// down per characteristic, matching the text rows at 0.8, 0.72, 0.64 and 0.56. For
			// example, car 4's peso level 1 gives two bars at y 0.56.
			for (int c = 0; c < 4; c++)
				for (int nivel = 0; nivel <= niveles_coches[coche, c]; nivel++)
				{
					ColorGUITexture color = Poner<ColorGUITexture> (Imagen (caracteristicas[c] + "_" + (nivel + 1), 0.3f + 0.05f * nivel, 0.8f - 0.08f * c, 50, 20, barras).gameObject);
					// Each bar turns on exactly one colour flag, chosen by its own index rather
					// than the car's level, so the bars run red, then amber, then green.
					color.color_nivel_bajo = nivel == 0; color.color_nivel_medio = nivel == 1; color.color_nivel_alto = nivel == 2;
				}
		}

		// The camera starts 6 units back and 2 up, and rotates at speed 20 around the Plataforma
		// transform.
		GameObject camara = Objeto ("Camara", null, 0, 2, -6);
		camara.tag = "MainCamera";
		Poner<Camera> (camara);
		CamaraMenuCoches giro = Poner<CamaraMenuCoches> (camara);
		giro.velocidad_rotacion = 20;
		giro.eje_rotacion = Objeto ("Plataforma").transform;
		Poner<IniciarPublicidad> (Objeto ("Publicidad"));
	}

	static void Precarga ()
	{
		EscenaPrecarga precarga = Poner<EscenaPrecarga> (Objeto ("Logic"));
		// El texto y su fondo comparten posición (abajo, al centro); el recorte sube el fondo al medio de la pantalla
		GUITexture fondo = Imagen ("FondoMensaje", 0.5f, 0, 800, 100);
		// The default inset would be (-400, -50). Moving y to 310 lifts the background 360 pixels
		// above the shared anchor, while the text keeps the anchor at the bottom.
		fondo.pixelInset = new Rect (-400, 310, 800, 100);
		precarga.guitext_mensaje = Texto ("Mensaje", 0.5f, 0);
		Poner<PosicionadorGUITextRelativoFondo> (precarga.guitext_mensaje.gameObject).fondo_guitexture = fondo;
		Poner<GUILoading> (Texto ("Cargando", 0.5f, 0.2f).gameObject);
	}

	static void ResultadoCarrera ()
	{
		GameObject logic = Objeto ("Logic");
		Sonido (logic, "Click");
		EscenaResultadoCarrera resultado = Poner<EscenaResultadoCarrera> (logic);
		resultado.boton_continuar = Imagen ("BotonContinuar", 0.5f, 0.1f);
		resultado.guitext_boton_continuar = Texto ("TextoBotonContinuar", 0.5f, 0.1f);
		resultado.guitext_texto_experiencia_conseguida = Texto ("TextoExperienciaConseguida", 0.3f, 0.5f);
		resultado.guitext_texto_experiencia_total = Texto ("TextoExperienciaTotal", 0.3f, 0.4f);
		resultado.guitext_valor_experiencia_conseguida = Texto ("ValorExperienciaConseguida", 0.7f, 0.5f);
		resultado.guitext_valor_experiencia_total = Texto ("ValorExperienciaTotal", 0.7f, 0.4f);
		// Three star slots, 0.15 apart. The script receives both the filled texture and the empty
		// texture to put in them.
		resultado.guitexture_estrella_1 = Imagen ("Estrella_1", 0.35f, 0.75f, 80, 80);
		resultado.guitexture_estrella_2 = Imagen ("Estrella_2", 0.5f, 0.75f, 80, 80);
		resultado.guitexture_estrella_3 = Imagen ("Estrella_3", 0.65f, 0.75f, 80, 80);
		resultado.textura_estrella = Textura ("Estrella");
		resultado.textura_hueco_estrella = Textura ("HuecoEstrella");
	}

	static void IntermediaIntersticial ()
	{
		Poner<EscenaIntermediaIntersticial> (Objeto ("Logic"));
		Poner<GUILoading> (Texto ("Cargando", 0.5f, 0.5f).gameObject);
	}

	static void LogrosYEstadisticas ()
	{
		GameObject logic = Objeto ("Logic");
		Sonido (logic, "Click");
		EscenaLogrosYEstadisticas logros = Poner<EscenaLogrosYEstadisticas> (logic);
		logros.boton_atras = Imagen ("BotonAtras", 0.1f, 0.1f);
		logros.guitext_boton_atras = Texto ("TextoBotonAtras", 0.1f, 0.1f);
		// Labels sit at x 0.3 and values at x 0.7. Each pair shares a row, from 0.85 down to 0.25
		// in steps of 0.1.
		logros.guitext_carreras_disputadas = Texto ("TextoCarrerasDisputadas", 0.3f, 0.85f);
		logros.guitext_carreras_con_tres_estrellas_conseguidas = Texto ("TextoTresEstrellas", 0.3f, 0.75f);
		logros.guitext_carreras_con_dos_estrellas_conseguidas = Texto ("TextoDosEstrellas", 0.3f, 0.65f);
		logros.guitext_carreras_con_una_estrellas_conseguidas = Texto ("TextoUnaEstrella", 0.3f, 0.55f);
		logros.guitext_carreras_con_cero_estrellas_conseguidas = Texto ("TextoCeroEstrellas", 0.3f, 0.45f);
		logros.guitext_total_estrellas = Texto ("TextoTotalEstrellas", 0.3f, 0.35f);
		logros.guitext_categoria_piloto = Texto ("TextoCategoriaPiloto", 0.3f, 0.25f);
		logros.guitext_datos_carreras_disputadas = Texto ("DatoCarrerasDisputadas", 0.7f, 0.85f);
		logros.guitext_datos_carreras_con_tres_estrellas_conseguidas = Texto ("DatoTresEstrellas", 0.7f, 0.75f);
		logros.guitext_datos_carreras_con_dos_estrellas_conseguidas = Texto ("DatoDosEstrellas", 0.7f, 0.65f);
		logros.guitext_datos_carreras_con_una_estrellas_conseguidas = Texto ("DatoUnaEstrella", 0.7f, 0.55f);
		logros.guitext_datos_carreras_con_cero_estrellas_conseguidas = Texto ("DatoCeroEstrellas", 0.7f, 0.45f);
		logros.guitext_datos_total_estrellas = Texto ("DatoTotalEstrellas", 0.7f, 0.35f);
		logros.guitext_datos_categoria_piloto = Texto ("DatoCategoriaPiloto", 0.7f, 0.25f);
		logros.info = Texto ("Info", 0.5f, 0.15f);
	}

	static void OpcionesControl ()
	{
		GameObject logic = Objeto ("Logic");
		Sonido (logic, "Click");
		EscenaOpcionesControlSetting opciones = Poner<EscenaOpcionesControlSetting> (logic);
		opciones.boton_atras = Imagen ("BotonAtras", 0.1f, 0.1f);
		opciones.guitext_boton_atras = Texto ("TextoBotonAtras", 0.1f, 0.1f);
		opciones.boton_control_botones_0 = Imagen ("BotonBotones", 0.2f, 0.5f);
		opciones.boton_control_volante_joystick = Imagen ("BotonVolante", 0.5f, 0.5f);
		opciones.boton_control_acelerometro = Imagen ("BotonAcelerometro", 0.8f, 0.5f);
		// Each active marker sits 0.15 above its control button.
		opciones.simbolo_activo_buttons_0 = Imagen ("MarcaBotones", 0.2f, 0.65f, 40, 40);
		opciones.simbolo_activo_joystick = Imagen ("MarcaVolante", 0.5f, 0.65f, 40, 40);
		opciones.simbolo_activo_accelerometer = Imagen ("MarcaAcelerometro", 0.8f, 0.65f, 40, 40);
		opciones.info_control = Texto ("InfoControl", 0.5f, 0.3f);
	}

	static void ReglajesCajaCambios ()
	{
		EscenaReglajesCajaCambios reglajes = Poner<EscenaReglajesCajaCambios> (Objeto ("Logic"));
		// Uses the same Rally tuning type the car prefab sets.
		reglajes.tipo_reglajes = TipoReglajes.Rally;
		reglajes.mi_skin = new GUISkin ();
		reglajes.boton_atras = Imagen ("BotonAtras", 0.1f, 0.1f);
		reglajes.guitext_boton_atras = Texto ("TextoBotonAtras", 0.1f, 0.1f);
		reglajes.boton_restaurar_reglajes = Imagen ("BotonRestaurar", 0.9f, 0.1f);
	}
}
