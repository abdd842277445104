/*
 * Walks the menu scenes: car selection, preload, race result, interstitial, achievements, control
 * and gearbox settings, and the main menu. Each test starts one scene, sometimes after seeding
 * PlayerPrefs or VariablesGlobales, and then issues commands. It reads either a screen-dump line
 * by prefix (Linea) or the last line written to salida (UltimaSalida). Scene changes and quitting
 * show up there as "scene ..." and "quit".
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusTests : Prueba
{
	/// <summary>
	/// Returns null when no line matches, so a missing element fails Assert.Equal.
	/// </summary>
	string Linea (string inicio) { return Pantalla ().Split ('\n').FirstOrDefault (l => l.StartsWith (inicio)); }

	/// <summary>
	/// Trimming first keeps a final newline from yielding an empty last line.
	/// </summary>
	string UltimaSalida () { return salida.ToString ().TrimEnd ().Split ('\n').Last ().Trim (); }

	[Fact]
	public void La_seleccion_recorre_los_coches_en_circulo_y_solo_arranca_uno_desbloqueado ()
	{
		PlayerPrefs.SetInt ("EXP", 123456);
		Iniciar ("ESCENA_SELECCION_COCHE");
		Ordenes ("wait 0.02");
		Assert.Equal ("text TextoExperiencia: EXP: 123456", Linea ("text TextoExperiencia"));
		// Left from the first car wraps to Modelo_5. That car needs 600000 EXP, so with 123456
		// Iniciar stays on this scene.
		Ordenes ("tap FlechaIzquierda", "tap BotonIniciar", "wait 0.3");
		Assert.Equal ("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		Assert.Equal ("text TextoDesbloqueo: 600000 EXP UNLOCK", Linea ("text TextoDesbloqueo"));
		Assert.NotNull (GameObject.Find ("Modelo_5"));
		Assert.Contains ("texture CajaCambios_3", Pantalla ());
		Assert.DoesNotContain ("texture Peso_2", Pantalla ());
		Ordenes ("tap FlechaDerecha");
		Assert.Contains ("texture Peso_3", Pantalla ());
		Assert.DoesNotContain ("texture VelocidadMaxima_2", Pantalla ());
		// Three rights from the last car wrap through 0 and 1 to car 2. With six cars that is 5 +
		// 3 = 8, mod 6 = 2. Car 2 is unlocked, so its unlock text is empty.
		Ordenes ("tap FlechaDerecha", "tap FlechaDerecha");
		Assert.Equal ("text TextoDesbloqueo: ", Linea ("text TextoDesbloqueo"));
		Ordenes ("tap BotonIniciar", "wait 0.2");
		Assert.Equal ("ESCENA_PRECARGA", Application.loadedLevelName);
		Assert.Equal (2, VariablesGlobales.coche_seleccionado);
	}

	[Theory]
	[InlineData ("BotonLogros", "scene ESCENA_LOGROS_Y_ESTADISTICAS")]
	[InlineData ("BotonOpcionesControl", "scene MENU_OPTIONS_CONTROL_SETTINGS")]
	[InlineData ("BotonSalir", "quit")]
	public void Los_botones_de_la_seleccion_abren_su_escena_o_salen (string boton, string ultima)
	{
		Iniciar ("ESCENA_SELECCION_COCHE");
		Ordenes ("tap " + boton, "wait 0.2");
		Assert.Equal (ultima, UltimaSalida ());
	}

	[Fact]
	public void La_precarga_muestra_sus_textos_y_abre_la_carrera_a_los_dos_segundos ()
	{
		Iniciar ("ESCENA_PRECARGA");
		Ordenes ("wait 1.9");
		Assert.Contains ("text Mensaje: Creating scenery", Pantalla ());
		Assert.Contains ("text Cargando: Loading...", Pantalla ());
		Assert.Equal ("ESCENA_PRECARGA", Application.loadedLevelName);
		Ordenes ("wait 0.2");
		// The race loads between 1.9 and 2.1 s.
		Assert.Equal ("ESCENA_JUGABLE", Application.loadedLevelName);
	}

	[Fact]
	public void El_resultado_suma_la_experiencia_al_total_guardado_y_continua_al_intersticial ()
	{
		PlayerPrefs.SetInt ("EXP", 1000);
		PlayerPrefs.SetInt ("CarrerasDosEstrellas", 4);
		VariablesGlobales.variable_contador_checkpoints = 2;
		Iniciar ("ESCENA_RESULTADO_CARRERA");
		Ordenes ("wait 0.02");
		// Two checkpoints give 500 experience: 1000 + 500 is shown and saved as 1500, and the
		// two-star count goes from 4 to 5.
		Assert.Equal ("text ValorExperienciaTotal: 1500", Linea ("text ValorExperienciaTotal"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("EXP"));
		Assert.Equal (5, PlayerPrefs.GetInt ("CarrerasDosEstrellas"));
		Ordenes ("tap BotonContinuar", "wait 0.2");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
	}

	[Fact]
	public void El_intersticial_desde_la_pausa_muestra_el_anuncio_reanuda_el_tiempo_y_vuelve_a_la_seleccion ()
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("tap BotonPausa");
		Assert.Equal (0, Time.timeScale);
		Ordenes ("tap BotonMainMenu", "wait 0.02");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
		// The ad call happens as the scene opens. The return to selection comes about 2 s later.
		Assert.Equal ("Publicidad (stand-in): intersticial mostrado", UltimaSalida ());
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Ordenes ("wait 1.9");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
		Ordenes ("wait 0.2");
		Assert.Equal ("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
	}

	[Fact]
	public void Los_logros_cuentan_carreras_y_estrellas_califican_al_piloto_y_vuelven ()
	{
		PlayerPrefs.SetInt ("CarrerasDisputadas", 5);
		PlayerPrefs.SetInt ("CarrerasTresEstrellas", 3);
		PlayerPrefs.SetInt ("CarrerasDosEstrellas", 1);
		PlayerPrefs.SetInt ("CarrerasUnaEstrellas", 1);
		Iniciar ("ESCENA_LOGROS_Y_ESTADISTICAS");
		Ordenes ("wait 0.02");
		string pantalla = Pantalla ();
		foreach (string dato in new[] { "CarrerasDisputadas: 5", "TresEstrellas: 3", "DosEstrellas: 1", "UnaEstrella: 1", "CeroEstrellas: 0", "TotalEstrellas: 12", "CategoriaPiloto: 7.99/10" })
			Assert.Contains ("text Dato" + dato + "\n", pantalla);
		Ordenes ("tap BotonAtras", "wait 0.2");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
	}

	[Fact]
	public void Elegir_volante_lo_guarda_con_su_texto_y_solo_su_marca_y_atras_sale ()
	{
		Iniciar ("MENU_OPTIONS_CONTROL_SETTINGS");
		Ordenes ("tap BotonVolante");
		Assert.Equal ("Volante", PlayerPrefs.GetString ("Control"));
		Assert.Equal ("text InfoControl: Steering Wheel", Linea ("text InfoControl"));
		// Exactly one Marca line is left, the wheel's.
		Assert.Equal (new[] { "texture MarcaVolante" }, Pantalla ().Split ('\n').Where (l => l.StartsWith ("texture Marca")));
		Ordenes ("tap BotonAtras", "wait 0.2");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
	}

	[Fact]
	public void La_caja_de_cambios_limita_restaura_y_guarda_las_marchas_al_volver ()
	{
		Iniciar ("ESCENA_REGLAJES_CAJA_CAMBIOS");
		Ordenes ("wait 0.02");
		foreach (string s in new[] { "1 80 (60 - 100)", "2 110 (101 - 120)", "3 130 (121 - 140)", "4 150 (141 - 160)", "5 170 (161 - 180)", "6 190 (181 - 200)" })
			Assert.Contains ("slider " + s, Pantalla ());
		Ordenes ("slider 2 150", "slider 5 175");
		// Values above a slider's range are clamped: 150 on gear 2 becomes 120.
		Assert.Contains ("slider 2 120 (101 - 120)\nlabel 120 Km/h", Pantalla ());
		Ordenes ("tap BotonRestaurar");
		Assert.Contains ("slider 2 110 (", Pantalla ());
		Ordenes ("slider 3 135", "tap BotonAtras");
		Assert.Equal ("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
		// Restaurar dropped the earlier 175 on gear 5. Only gear 3's later 135 differs from the
		// defaults saved by Atras.
		Assert.Equal (new[] { 80f, 110f, 135f, 150f, 170f, 190f }, Enumerable.Range (1, 6).Select (m => PlayerPrefs.GetFloat ("Marcha_" + m)));
	}

	[Fact]
	public void La_musica_sigue_entre_escenas_callada_en_carrera_y_las_teclas_vuelven_al_menu_o_salen ()
	{
		Iniciar ("MENU_PRINCIPAL");
		Ordenes ("wait 3.1");
		GameObject musica = GameObject.Find ("MusicaFondo");
		Assert.Equal ("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		Assert.False (musica.GetComponent<AudioSource> ().mute);
		Ordenes ("tap BotonIniciar", "wait 2.4");
		Assert.Equal ("ESCENA_JUGABLE", Application.loadedLevelName);
		// The main menu's music object survives scene loads. It is muted in the race and unmuted
		// in selection.
		Assert.Same (musica, GameObject.Find ("MusicaFondo"));
		Assert.True (musica.GetComponent<AudioSource> ().mute);
		Ordenes ("tap BotonPausa", "key Escape", "wait 0.02");
		Assert.Equal ("MENU_PRINCIPAL", Application.loadedLevelName);
		// After Escape, only one object carries the tag, so returning to the menu makes no second
		// copy.
		Assert.Equal (new[] { musica }, GameObject.FindGameObjectsWithTag ("ObjetoMusicaFondo"));
		Ordenes ("wait 3.1");
		Assert.Equal ("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		Assert.False (musica.GetComponent<AudioSource> ().mute);
		Ordenes ("key Home");
		Assert.Equal ("quit", UltimaSalida ());
	}

	[Fact]
	public void El_subtitulo_brilla_el_logo_oscila_y_el_destello_se_va_al_segundo ()
	{
		Iniciar ("MENU_PRINCIPAL");
		Ordenes ("wait 0.9");
		float alfa = Componente<GUIText> ("Subtitulo").color.a;
		float giro = Guinada ();
		Assert.NotNull (GameObject.Find ("Destello"));
		Ordenes ("wait 0.2");
		Assert.NotEqual (alfa, Componente<GUIText> ("Subtitulo").color.a);
		// Between 0.9 and 1.1 s the logo yaw moves 1–15 degrees and stays within ±15.
		Assert.InRange (Mathf.Abs (Guinada () - giro), 1, 15);
		Assert.InRange (Mathf.Abs (giro), 1, 15.01f);
		Assert.Null (GameObject.Find ("Destello"));
	}

	// Giro del logo en y, de -180 a 180
	static float Guinada ()
	{
		float y = GameObject.Find ("Logo").transform.localEulerAngles.y;
		// Maps 0–360 to −180–180: 350 becomes −10.
		return y > 180 ? y - 360 : y;
	}

	[Fact]
	public void El_mensaje_de_precarga_queda_en_medio_de_su_fondo_y_la_carrera_muestra_los_fps ()
	{
		Iniciar ("ESCENA_PRECARGA");
		Ordenes ("wait 0.02");
		GUIText mensaje = Componente<GUIText> ("Mensaje");
		// The text's viewport y times screen height, plus its pixel offset, equals the
		// background's centre in pixels.
		Assert.Equal (Componente<GUITexture> ("FondoMensaje").GetScreenRect ().center.y, mensaje.transform.position.y * Screen.height + mensaje.pixelOffset.y);
		Ordenes ("wait 2.6");
		// 50.00 FPS is one frame per 0.02 s.
		Assert.Contains ("label FPS : 50.00", Pantalla ());
	}
}
