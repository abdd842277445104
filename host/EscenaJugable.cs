/*
 * Builds the race scene. The pieces are the HUD texts and buttons, the chase, minimap and
 * reflection cameras, three trigger checkpoints, a scenery generator, water, perimeter walls and
 * limit triggers, weather, music, and the pause menu with touch controls. It also builds the
 * player car used as a prefab. Jugable is the entry point and calls Generador, Muros and
 * MenuPausa. Bloque, Elemento, Fondo, Base and lambdas build the content handed to Motor.Prefab.
 * Several objects are shared by reference between components, so they must stay the same instance:
 * the checkpoint array, the distance text, the camera button, the HUD and the water transform. The
 * car's statistics come from the niveles_coches row for its number.
 */
using UnityEngine;
using static Construir;

// La escena de la carrera y los prefabs que carga
public static partial class Escenas
{
	/// <summary>
	/// Block side length, used in four places: the generator's block width, the terrain box of each
	/// block, the length of the straight track, and the z offset of the water (100).
	/// </summary>
	public const int ancho_bloque = 100;

	static void Jugable ()
	{
		Poner<ConfiguradorPartida> (Objeto ("ConfiguradorPartida"));
		Objeto ("PuntoInstanciarPlayer", null, 0, 0.1f, 10);

		// HUD
		GameObject gamelogic = Objeto ("GameLogic");
		GUICarrera gui = Poner<GUICarrera> (gamelogic);
		gui.guitext_mensaje = Texto ("Mensaje", 0.5f, 0.6f);
		gui.fondo_mensaje = Imagen ("FondoMensaje", 0.5f, 0.6f, 900, 100);
		gui.hud_velocimetro = Texto ("Velocimetro", 0.85f, 0.1f);
		gui.hud_marchas = Texto ("Marchas", 0.85f, 0.05f);
		gui.hud_crono = Texto ("Crono", 0.5f, 0.95f);
		Poner<GameLogic> (gamelogic);
		Poner<CronometroScript> (gamelogic);
		Poner<GestionarSalida> (gamelogic);
		CambioCamara cambio_camara = Poner<CambioCamara> (gamelogic);
		cambio_camara.boton_cambio_camara = Imagen ("BotonCamara", 0.95f, 0.93f, 80, 80);
		Imagen ("HUDStatusMonoplaza", 0.15f, 0.93f, 60, 60);
		Imagen ("IndicadorCHPDerecha", 0.95f, 0.5f, 60, 60);
		Imagen ("IndicadorCHPIzquierda", 0.05f, 0.5f, 60, 60);
		// A single GUIText at (0, 0). It is handed to all three checkpoint indicators in the loop
		// below, so they share it.
		GUIText indicador_distancia = Texto ("IndicadorDistancia", 0, 0);

		GameObject camara = Objeto ("CamaraExterior", null, 0, 2, 0);
		// The chase camera is tagged MainCamera. Its transform is also the target the scenery
		// backgrounds follow, through Generador.
		camara.tag = "MainCamera";
		Poner<Camera> (camara);
		CamaraCarSmooth camara_coche = Poner<CamaraCarSmooth> (camara);
		camara_coche.distancia = 6; camara_coche.altura = 1; camara_coche.smooth_rotacion = 0.01f;
		Poner<Light> (Objeto ("Luz_1", null, 0, 100, 0));

		// Escenario y checkpoints
		GameObject[] checkpoints = new GameObject[3];
		// Three checkpoints named CheckPoint_1 to CheckPoint_3. Each is a 40 by 80 by 40 trigger
		// box at the origin, and no position is set here.
		for (int i = 0; i < 3; i++)
		{
			checkpoints[i] = Objeto ("CheckPoint_" + (i + 1));
			Caja (checkpoints[i], Vector3.zero, new Vector3 (40, 80, 40), true);
			// The tag checked here, "Player", is the tag Coche gives the car.
			Poner<ChechPoint> (checkpoints[i]).tag_coche = "Player";
			IndicadorObjeto indicador = Poner<IndicadorObjeto> (checkpoints[i]);
			indicador.guitext_indicador_distancia = indicador_distancia;
			indicador.mostrar_distancia = true;
			indicador.proporcion_coordenada_y = 0.05f;
			indicador.distancia_desactivar = 10;
			indicador.texto_a_mostrar = " m";
		}
		// The same array instance goes to GestionCheckPoints here and to the generator in the next
		// call.
		Poner<GestionCheckPoints> (Objeto ("GestionCheckPoints")).array_check_points = checkpoints;
		Generador (checkpoints, camara.transform);

		// The water sits at z = 100, one block ahead. Its 60-wide trigger matches the 60-wide
		// track in Bloque.
		GameObject agua = Objeto ("Agua", null, 0, 0, ancho_bloque);
		Caja (agua, Vector3.zero, new Vector3 (60, 2, 20), true);
		Poner<Renderer> (agua);
		Agua script_agua = Poner<Agua> (agua);
		script_agua.velocidad = 1; script_agua.rango = 0.05f;

		Muros ();

		// Ambiente
		GameObject lluvia = Inactivo (Objeto ("Lluvia"));
		Poner<Lluvia> (lluvia).particulas_lluvia = Objeto ("ParticulasLluvia", lluvia);
		ConfiguracionRenderSetting ambiente = Poner<ConfiguracionRenderSetting> (Objeto ("Ambiente"));
		// Clear weather uses white light and fog at intensity 1. Rain, on the next line, uses grey
		// at 0.4.
		ambiente.iluminacion_color_despejado = Color.white; ambiente.color_niebla_despejado = Color.white; ambiente.intensidad_luz_despejado = 1;
		ambiente.iluminacion_color_lluvia = Color.gray; ambiente.color_niebla_lluvia = Color.gray; ambiente.intensidad_luz_lluvia = 0.4f;
		ambiente.particulas_lluvia = lluvia;
		ambiente.skybox_lluvia = Material ("CieloLluvia");
		ambiente.array_skybox_soleado = new Material[] { Material ("CieloSoleado") };
		GameObject musica = Objeto ("MusicaEscena");
		Sonido (musica, "MusicaEscena", true);
		MusicaEscena musica_escena = Poner<MusicaEscena> (musica);
		musica_escena.retardo_desde_inicio_escena = 2; musica_escena.volumen_inicio = 0.1f; musica_escena.volumen_final = 0.7f;

		HUDAnalogico hud = Poner<HUDAnalogico> (Objeto ("HUDAnalogico"));
		hud.textura_fondo = Textura ("FondoRPM"); hud.textura_aguja = Textura ("AgujaRPM"); hud.porcentaje_size = 0.2f;
		Poner<MostrarFPS> (Objeto ("FPS")).MiSkin = new GUISkin ();
		// The minimap camera is 200 units up and rotated 90 degrees about x, so it looks straight
		// down. MiniMap.height is set to the same 200.
		GameObject camara_minimapa = Objeto ("CamaraMiniMap", null, 0, 200, 0);
		camara_minimapa.transform.eulerAngles = new Vector3 (90, 0, 0);
		MiniMap minimapa = Poner<MiniMap> (Objeto ("MiniMap"));
		minimapa.height = 200;
		minimapa.camara = Poner<Camera> (camara_minimapa);
		Poner<ObjetoMiniMap> (camara_minimapa).TagObjetivo = "Player";
		Poner<ObjetoMiniMap> (Objeto ("MarcadorMiniMap", null, 0, 150, 0)).TagObjetivo = "Player";
		GameObject camara_reflejo = Objeto ("CamaraReflejo", null, 0, 2, 0);
		Poner<Camera> (camara_reflejo);
		// The reflection camera's oblique plane is the water's transform.
		Poner<ObliqueNear> (camara_reflejo).plane = agua.transform;

		// These are the HUD camera button, the analog HUD object and the music object, so the
		// pause menu refers to the same instances the scene uses.
		MenuPausa (cambio_camara.boton_cambio_camara, hud.gameObject, musica);
	}

	static void MenuPausa (GUITexture boton_camara, GameObject hud, GameObject musica)
	{
		// Everything here except BotonPausa and the control images starts inactive, whether
		// through Oculta or Inactivo.
		GameObject objeto = Objeto ("MenuPausa");
		MenuAjustes_Y_Pausa menu = Poner<MenuAjustes_Y_Pausa> (objeto);
		menu.mi_skin = new GUISkin ();
		menu.boton_cambio_camara = boton_camara;
		menu.boton_menu_ajustes = Imagen ("BotonPausa", 0.05f, 0.93f, 80, 80);
		menu.boton_main_menu = Oculta ("BotonMainMenu", 0.3f, 0.45f);
		menu.guitext_boton_main_menu = Texto ("TextoBotonMainMenu", 0.3f, 0.45f, "Main menu");
		menu.boton_continuar = Oculta ("BotonContinuar", 0.6f, 0.45f);
		menu.guitext_boton_continuar = Texto ("TextoBotonContinuar", 0.6f, 0.45f, TextoJuego.boton_continuar);
		// The main menu and continue labels share positions with their hidden buttons and start
		// inactive as well.
		Inactivo (menu.guitext_boton_main_menu.gameObject); Inactivo (menu.guitext_boton_continuar.gameObject);
		menu.boton_ayuda_direccion = Oculta ("BotonAyudaDireccion", 0.85f, 0.65f);
		menu.gui_seleccion_ayuda_direccion = Oculta ("MarcaAyudaDireccion", 0.92f, 0.65f, 40);
		menu.boton_restaurar = Oculta ("BotonRestaurar", 0.85f, 0.5f);
		menu.boton_sonido_motor = Oculta ("BotonSonidoMotor", 0.85f, 0.8f);
		menu.marcar_silenciar_sonido_motor = Oculta ("MarcaSonidoMotor", 0.92f, 0.8f, 40);
		menu.boton_sonido_musica = Oculta ("BotonSonidoMusica", 0.65f, 0.8f);
		menu.marcar_silenciar_sonido_musica = Oculta ("MarcaSonidoMusica", 0.72f, 0.8f, 40);
		// The 1280-wide dark background gets a height of 640 from Oculta.
		menu.fondo_oscuro = Oculta ("FondoOscuro", 0.5f, 0.5f, 1280);
		// An inactive container for the help and restore texts. The texts are also deactivated one
		// by one below.
		menu.textos = Inactivo (Objeto ("TextosMenu"));
		Poner<ActivarTodos> (menu.textos);
		menu.guitext_ayuda_direccion = Texto ("TextoAyudaDireccion", 0.7f, 0.65f, "", menu.textos);
		menu.guitext_restaurar_configuracion = Texto ("TextoRestaurar", 0.7f, 0.5f, "", menu.textos);
		Inactivo (menu.guitext_ayuda_direccion.gameObject); Inactivo (menu.guitext_restaurar_configuracion.gameObject);
		menu.hud_velocimetro = hud;
		menu.musica_escena = musica;

		// The Controles component is added to the menu object itself, while its button images are
		// parented to the separate menu.controles object.
		menu.controles = Objeto ("Controles");
		Controles controles = Poner<Controles> (objeto);
		// Accelerator and brake are 120-pixel buttons on the right. Left, right and the 240-pixel
		// wheel are on the left.
		controles.boton_acelerador = Imagen ("BotonAcelerador", 0.9f, 0.2f, 120, 120, menu.controles);
		controles.boton_freno = Imagen ("BotonFreno", 0.75f, 0.2f, 120, 120, menu.controles);
		controles.boton_izquierda = Imagen ("BotonIzquierda", 0.08f, 0.2f, 100, 100, menu.controles);
		controles.boton_derecha = Imagen ("BotonDerecha", 0.22f, 0.2f, 100, 100, menu.controles);
		controles.volante = Imagen ("Volante", 0.15f, 0.25f, 240, 240, menu.controles);
	}

	/// <summary>
	/// Creates an inactive, unparented image whose height is half its width. The default 160 gives
	/// 160 by 80, the same size as Imagen's default. A width of 40 gives 40 by 20.
	/// </summary>
	static GUITexture Oculta (string nombre, float x, float y, float ancho = 160)
	{
		GUITexture imagen = Imagen (nombre, x, y, ancho, ancho / 2);
		Inactivo (imagen.gameObject);
		return imagen;
	}

	/// <summary>
	/// Fills the scenery generator with block prefabs, stone, tree and bush prefabs for four
	/// environments, camera-following backgrounds and five inactive ground bases. The generator
	/// receives the same checkpoint array the caller passes in.
	/// </summary>
	static void Generador (GameObject[] checkpoints, Transform camara)
	{
		GeneradorEscenario generador = Poner<GeneradorEscenario> (Objeto ("GeneradorEscenario"));
		generador.ancho_bloque = ancho_bloque;
		// One straight block prefab and one corner block prefab, both built by Bloque.
		generador.array_prefabs_bloques_recta = new GameObject[] { Motor.Prefab (() => Bloque (false)) };
		generador.array_prefabs_bloques_esquina = new GameObject[] { Motor.Prefab (() => Bloque (true)) };
		generador.array_checkpoints = checkpoints;
		generador.cascada_0 = Objeto ("Cascada");
		generador.contenedor_bloques_entorno = Objeto ("Bloques");
		generador.contenedor_piedras = Objeto ("Piedras");
		generador.contenedor_arboles = Objeto ("Arboles");
		// Eleven stone parent objects, Piedras_0 to Piedras_10, children of contenedor_piedras.
		generador.array_padres_piedras = new GameObject[11];
		for (int i = 0; i < 11; i++) generador.array_padres_piedras[i] = Objeto ("Piedras_" + i, generador.contenedor_piedras);

		// Stones get the "Piedra" tag and a collider through Elemento. Trees and bushes pass a
		// null tag, so they get neither.
		generador.prefab_piedras_entorno_desierto_costero = Motor.Prefab (() => Elemento ("PiedraCostera", "Piedra"));
		generador.prefab_piedras_entorno_desierto_africano = Motor.Prefab (() => Elemento ("PiedraAfricana", "Piedra"));
		generador.prefab_piedras_entorno_mountain_0 = Motor.Prefab (() => Elemento ("PiedraMountain_0", "Piedra"));
		generador.prefab_piedras_entorno_mountain_1 = Motor.Prefab (() => Elemento ("PiedraMountain_1", "Piedra"));
		generador.prefab_arboles_entorno_desierto_costero = Motor.Prefab (() => Elemento ("Palmera", null));
		generador.prefab_arboles_entorno_desierto_africano = Motor.Prefab (() => Elemento ("Acacia", null));
		generador.prefab_arboles_entorno_mountain_0 = Motor.Prefab (() => Elemento ("Abeto", null));
		generador.prefab_arboles_entorno_mountain_1 = Motor.Prefab (() => Elemento ("Pino", null));
		generador.prefab_arbustos_entorno_desierto_costero = Motor.Prefab (() => Elemento ("ArbustoCostero", null));
		generador.prefab_arbustos_entorno_desierto_africano = Motor.Prefab (() => Elemento ("ArbustoAfricano", null));
		generador.prefab_arbustos_entorno_mountain_0 = Motor.Prefab (() => Elemento ("ArbustoMountain_0", null));
		generador.prefab_arbustos_entorno_mountain_1 = Motor.Prefab (() => Elemento ("ArbustoMountain_1", null));

		// All four backgrounds follow the chase camera's transform and start inactive.
		generador.fondo_entorno_desierto_costero = Fondo ("FondoDesiertoCostero", camara);
		generador.fondo_entorno_desierto_africano = Fondo ("FondoDesiertoAfricano", camara);
		generador.fondo_entorno_mountain_0 = Fondo ("FondoMountain_0", camara);
		generador.fondo_entorno_mountain_1 = Fondo ("FondoMountain_1", camara);
		// The two mountain_0 and mountain_1 bases are tagged BaseNieve. The coastal, African and
		// mountain_2 bases are tagged BaseTierra.
		generador.base_entorno_desierto_costero = Base ("BaseDesiertoCostero", "BaseTierra");
		generador.base_entorno_desierto_africano = Base ("BaseDesiertoAfricano", "BaseTierra");
		generador.base_entorno_mountain_0 = Base ("BaseMountain_0", "BaseNieve");
		generador.base_entorno_mountain_1 = Base ("BaseMountain_1", "BaseNieve");
		generador.base_entorno_mountain_2 = Base ("BaseMountain_2", "BaseTierra");
	}

	// Bloque de 100 x 100 con el pivote 5 por debajo: terreno de tierra y pista de asfalto de 60 de ancho
	static GameObject Bloque (bool esquina)
	{
		GameObject bloque = Objeto (esquina ? "BloqueEsquina" : "BloqueRecta");
		GameObject terreno = Objeto ("Terreno", bloque);
		terreno.tag = "Tierra";
		// The terrain box spans y 3.95 to 4.95. The asphalt boxes, centred at 4.5, span 4.0 to
		// 5.0, so the track surface is 0.05 above the terrain.
		Caja (terreno, new Vector3 (0, 4.45f, 0), new Vector3 (ancho_bloque, 1, ancho_bloque));
		GameObject pista = Objeto ("Pista", bloque);
		pista.tag = "Asfalto";
		// A straight block is 60 wide in x and runs the full 100 in z.
		if (!esquina) Caja (pista, new Vector3 (0, 4.5f, 0), new Vector3 (60, 1, ancho_bloque));
		else
		{
			// Esquina: une el lado +z con el lado +x
			Caja (pista, new Vector3 (0, 4.5f, 10), new Vector3 (60, 1, 80));
			// The first box covers x -30 to 30 and z -30 to 50, reaching the +z edge. This one
			// covers x -30 to 50 and z -30 to 30, reaching the +x edge. They overlap in the
			// central 60 by 60 square.
			Caja (pista, new Vector3 (10, 4.5f, 0), new Vector3 (80, 1, 60));
		}
		return bloque;
	}

	static GameObject Elemento (string nombre, string etiqueta)
	{
		GameObject elemento = Objeto (nombre);
		// A null tag yields a bare object with no collider. Any other tag, including "Untagged",
		// adds the unit box.
		if (etiqueta == null) return elemento;
		elemento.tag = etiqueta;
		// The centre at 0.5 puts the bottom of the unit box at the pivot.
		Caja (elemento, new Vector3 (0, 0.5f, 0), Vector3.one);
		return elemento;
	}

	static GameObject Fondo (string nombre, Transform camara)
	{
		GameObject fondo = Inactivo (Objeto (nombre));
		Poner<FollowTransform> (fondo).targetTransform = camara;
		return fondo;
	}

	// La base bajo todo el escenario, fuera de pista
	static GameObject Base (string nombre, string etiqueta)
	{
		// The base is a 3000 by 3000 box centred at (150, -0.6, 150). Its top is at y -0.1 and it
		// spans -1350 to 1650 in x and z. It starts inactive.
		GameObject base_entorno = Inactivo (Objeto (nombre));
		base_entorno.tag = etiqueta;
		Caja (base_entorno, new Vector3 (150, -0.6f, 150), new Vector3 (3000, 1, 3000));
		return base_entorno;
	}

	// Muros con letreros alrededor del mapa y, por dentro, los triggers que limitan la zona de carrera
	static void Muros ()
	{
		CreadorMuros muros = Poner<CreadorMuros> (Objeto ("Muros"));
		// The wall goes through Elemento with the tag "Untagged", so it gets the unit collider. It
		// is then stretched to 2 in x.
		muros.prefab_muro = Motor.Prefab (() => { GameObject muro = Elemento ("Muro", "Untagged"); muro.transform.localScale = new Vector3 (2, 1, 1); return muro; });
		muros.prefab_letrero_20 = Motor.Prefab (() => Objeto ("Letrero_20"));
		muros.prefab_letrero_70 = Motor.Prefab (() => Objeto ("Letrero_70"));
		muros.prefab_letrero_200 = Motor.Prefab (() => Objeto ("Letrero_200"));
		muros.altura_muro = 4;
		muros.muro_exterior = true;
		// The four wall corners form a 480 by 480 square from -90 to 390.
		muros.array_puntos = Puntos ("PuntoMuro_", -90, 390, 4);
		// Every point gets its component first, because the next loop reads the following point's
		// component. Linking point i to point (i + 1) % 4 closes the loop from PuntoMuro_4 back to
		// PuntoMuro_1.
		for (int i = 0; i < 4; i++)
			Poner<ConexionPuntoMuro> (muros.array_puntos[i]);
		for (int i = 0; i < 4; i++)
			((ConexionPuntoMuro)muros.array_puntos[i].GetComponent (typeof(ConexionPuntoMuro))).next = (ConexionPuntoMuro)muros.array_puntos[(i + 1) % 4].GetComponent (typeof(ConexionPuntoMuro));

		CreadorMurosTriggers limites = Poner<CreadorMurosTriggers> (Objeto ("Limitadores"));
		limites.prefab_muro_trigger = Motor.Prefab (() =>
		{
			GameObject trigger = Objeto ("MuroTrigger");
			Caja (trigger, new Vector3 (0, 0.5f, 0), Vector3.one, true);
			Poner<TriggerLimitador> (trigger);
			return trigger;
		});
		limites.altura_muro_trigger = 6;
		limites.anchura_muro_trigger = 2;
		// The limits sit 20 units inside the walls, from -70 to 370. The fifth point repeats the
		// first corner.
		limites.array_puntos = Puntos ("PuntoLimite_", -70, 370, 5);
	}

	// Esquinas de un cuadrado, en orden; con 5 vuelve a la primera
	static GameObject[] Puntos (string nombre, float desde, float hasta, int n)
	{
		// Corner order is (desde, desde), (desde, hasta), (hasta, hasta), (hasta, desde), as (x,
		// z) at y 0. i % 4 wraps, so Puntos("PuntoLimite_", -70, 370, 5) puts PuntoLimite_5 at
		// (-70, 0, -70), on top of PuntoLimite_1.
		float[,] esquinas = { { desde, desde }, { desde, hasta }, { hasta, hasta }, { hasta, desde } };
		GameObject[] puntos = new GameObject[n];
		for (int i = 0; i < n; i++) puntos[i] = Objeto (nombre + (i + 1), null, esquinas[i % 4, 0], 0, esquinas[i % 4, 1]);
		return puntos;
	}

	// El coche del jugador; sus características siguen a sus barras en la selección
	static GameObject Coche (int numero)
	{
		// numero indexes the rows of niveles_coches, so it must be 0 to 5. Car 0 {0, 0, 0, 2} gets
		// mass 140, torque 80, divisor_drag 250 and first gear 3.5. Car 5 {2, 2, 2, 0} gets mass
		// 100, torque 100, divisor_drag 350 and first gear 3.1.
		int velocidad = niveles_coches[numero, 0], caja = niveles_coches[numero, 1], potencia = niveles_coches[numero, 2], peso = niveles_coches[numero, 3];
		GameObject coche = Objeto ("Coche_Rally_" + numero);
		coche.tag = "Player";
		Poner<Rigidbody> (coche).mass = 100 + 20 * peso;
		Caja (coche, new Vector3 (0, 0.9f, 0), new Vector3 (2, 0.8f, 4));

		WheelCollider[] ruedas = new WheelCollider[4];
		string[] nombres = { "DD", "DI", "TD", "TI" };
		for (int i = 0; i < 4; i++)
		{
			// Even indices go to x 0.9 and odd to -0.9. Indices 0 and 1 go to z 1.4, the others to
			// -1.4. The order of nombres must match the assignments further down, where index 0 is
			// delantero_derecho through index 3 is trasero_izquierdo.
			ruedas[i] = Poner<WheelCollider> (Objeto ("WheelCollider_" + nombres[i], coche, i % 2 == 0 ? 0.9f : -0.9f, 0.4f, i < 2 ? 1.4f : -1.4f));
			ruedas[i].radius = 0.4f;
			// Each visual wheel takes the x and z of its collider, with a rotating child "Giro".
			Rueda rueda = Poner<Rueda> (Objeto ("Rueda_" + nombres[i], coche, ruedas[i].transform.localPosition.x, 0.4f, ruedas[i].transform.localPosition.z));
			rueda.wheel_collider_rueda = ruedas[i];
			rueda.rueda_rotacion_x = Objeto ("Giro", rueda.gameObject);
			// This reads the Rigidbody added above.
			rueda.rigidbody_car = coche.rigidbody;
			rueda.velocidad_giro = 20;
		}

		ParametrosCoche parametros = Poner<ParametrosCoche> (coche);
		parametros.tipo_reglajes = TipoReglajes.Rally;
		parametros.tipo_traccion = TipoTraccion.Traccion_4x4;
		parametros.engine_torque = 80 + 10 * potencia;
		// The torque for coming out of a drift is always 20 above the base torque.
		parametros.engine_torque_salida_drifting = parametros.engine_torque + 20;
		parametros.min_input_frenos = 50; parametros.max_input_frenos = 150;
		parametros.min_sensibilidad_controles = 0.5f; parametros.max_sensibilidad_controles = 1.5f;
		parametros.angulo_giro = 30;
		parametros.velocidad_comienzo_reduccion_giro = 50;
		parametros.divisor_drag = 250 + 50 * velocidad;
		parametros.divisor_enderezar_direccion = 0.2f;
		parametros.centro_de_masa = new Vector3 (0, 0.3f, 0);
		parametros.altura_suspension = 0.2f;
		parametros.factor_stiffness_friccion_lateral_drifting = 0.4f;
		parametros.factor_stiffness_friccion_lateral_superficies_deslizantes = 0.6f;
		parametros.factor_stiffness_friccion_frontal_superficies_deslizantes = 0.8f;
		parametros.sideways_slip_minimo_derrape = 2.5f;
		parametros.sideways_slip_minimo_drifting = 4;
		// Only first gear depends on the gearbox level: 3.5, 3.3 or 3.1. The other five ratios are
		// fixed.
		parametros.array_gear_ratio = new float[] { 3.5f - 0.2f * caja, 2.5f, 1.9f, 1.5f, 1.2f, 1 };
		parametros.wheel_collider_delantero_derecho = ruedas[0];
		parametros.wheel_collider_delantero_izquierdo = ruedas[1];
		parametros.wheel_collider_trasero_derecho = ruedas[2];
		parametros.wheel_collider_trasero_izquierdo = ruedas[3];
		parametros.curva_de_friccion = new CurvaDeFriccion
		{
			forward_friction_extremum_slip = 0.4f, forward_friction_extremum_value = 1, forward_friction_asymptote_slip = 0.8f, forward_friction_asymptote_value = 0.5f, forward_friction_stiffness_factor = 1,
			sideways_friction_extremum_slip = 0.25f, sideways_friction_extremum_value = 1, sideways_friction_asymptote_slip = 0.5f, sideways_friction_asymptote_value = 0.75f, sideways_friction_stiffness_factor = 1
		};

		Poner<ControlCochePlayer> (coche);
		EfectosCoche efectos = Poner<EfectosCoche> (coche);
		efectos.clip_derrape = Clip ("Derrape", 1);
		// The trail objects stay active and the skid particle objects start inactive. Particulas
		// turns emission off for all of them.
		efectos.objeto_estela_ruedas_tierra_0 = Particulas ("EstelaTierra_0", coche, true);
		efectos.objeto_estela_ruedas_tierra_1 = Particulas ("EstelaTierra_1", coche, true);
		efectos.objeto_estela_ruedas_nieve_0 = Particulas ("EstelaNieve_0", coche, true);
		efectos.objeto_estela_ruedas_nieve_1 = Particulas ("EstelaNieve_1", coche, true);
		efectos.objeto_estela_ruedas_agua_0 = Particulas ("EstelaAgua_0", coche, true);
		efectos.objeto_estela_ruedas_agua_1 = Particulas ("EstelaAgua_1", coche, true);
		efectos.objeto_particulas_derrape_tierra_0 = Particulas ("DerrapeTierra_0", coche, false);
		efectos.objeto_particulas_derrape_tierra_1 = Particulas ("DerrapeTierra_1", coche, false);
		efectos.objeto_particulas_derrape_asfalto_0 = Particulas ("DerrapeAsfalto_0", coche, false);
		efectos.objeto_particulas_derrape_asfalto_1 = Particulas ("DerrapeAsfalto_1", coche, false);
		efectos.objeto_particulas_derrape_nieve_0 = Particulas ("DerrapeNieve_0", coche, false);
		efectos.objeto_particulas_derrape_nieve_1 = Particulas ("DerrapeNieve_1", coche, false);
		efectos.trail_derrape_asfalto = Inactivo (Objeto ("TrailDerrape", coche));
		// Exhaust fire sits at the rear (z -2) and starts inactive.
		efectos.fuego_escape = Inactivo (Objeto ("FuegoEscape", coche, 0, 0.5f, -2));

		Poner<RPM> (coche).rpm_modo_0 = true;
		StatusCoche status = Poner<StatusCoche> (coche);
		status.imagen_hud_status_1 = Textura ("Status_1"); status.imagen_hud_status_2 = Textura ("Status_2"); status.imagen_hud_status_3 = Textura ("Status_3");
		status.imagen_hud_status_4 = Textura ("Status_4"); status.imagen_hud_status_5 = Textura ("Status_5"); status.imagen_hud_status_6 = Textura ("Status_6");
		status.imagen_hud_status_7 = Textura ("Status_7"); status.imagen_hud_status_8 = Textura ("Status_8"); status.imagen_hud_status_9 = Textura ("Status_9");
		Collisionador collisionador = Poner<Collisionador> (coche);
		collisionador.clip_impacto = Clip ("Impacto");
		collisionador.particulas_impacto = Inactivo (Objeto ("ParticulasImpacto", coche));
		Poner<ControlSonidosMotor> (coche);

		GameObject sonido_motor = Objeto ("SonidoMotor", coche);
		Sonido (sonido_motor, "Motor", true);
		SonidoMotor pitch = Poner<SonidoMotor> (sonido_motor);
		pitch.min_pitch = 0.5f; pitch.max_pitch = 2; pitch.divisor_pitch = 4000;
		GameObject detector = Objeto ("DetectorAgua", coche);
		detector.tag = "DetectorAgua";
		// A trigger under the car with its own tag. The water's box is also a trigger.
		Caja (detector, new Vector3 (0, 0.3f, 0), new Vector3 (1.5f, 0.4f, 3), true);
		return coche;
	}

	static GameObject Particulas (string nombre, GameObject coche, bool activo)
	{
		// Every particle object sits under the car at (0, 0.2, -1.5) with emission off. Only the
		// activo flag decides whether it also starts inactive.
		GameObject particulas = Objeto (nombre, coche, 0, 0.2f, -1.5f);
		Poner<ParticleSystem> (particulas).enableEmission = false;
		return activo ? particulas : Inactivo (particulas);
	}
}
