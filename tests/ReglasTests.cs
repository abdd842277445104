/*
 * Rule tests, each run by seeding PlayerPrefs or global variables, starting a scene, letting it
 * settle with short waits, and then reading GUI texts, the screen dump or the stored prefs. The
 * rules covered are car unlock thresholds, race results from checkpoints, pilot category from star
 * counts, the saved control scheme, and the clamping and restoring of gear values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ReglasTests : Prueba
{
	[Theory]
	[InlineData (1, 49999, false)]
	[InlineData (1, 50000, true)]
	[InlineData (2, 99999, false)]
	[InlineData (2, 100000, true)]
	[InlineData (3, 199999, false)]
	[InlineData (3, 200000, true)]
	[InlineData (4, 399999, false)]
	[InlineData (4, 400000, true)]
	[InlineData (5, 599999, false)]
	[InlineData (5, 600000, true)]
	public void Cada_coche_se_desbloquea_justo_en_su_experiencia (int coche, int experiencia, bool desbloqueado)
	{
		PlayerPrefs.SetInt ("EXP", experiencia);
		Iniciar ("ESCENA_SELECCION_COCHE");
		// Selection starts at car 0, and each right-arrow tap moves on one car.
		for (int i = 0; i < coche; i++) Ordenes ("tap FlechaDerecha");
		// In every locked row the experience is one below the threshold, so the text names the
		// threshold itself; for example, 49999 expects "50000 EXP UNLOCK".
		Assert.Equal (desbloqueado ? "" : (experiencia + 1) + " EXP UNLOCK", Componente<GUIText> ("TextoDesbloqueo").text);
		// The 0.2 second wait gives the scene change time to happen before the level name is read.
		Ordenes ("tap BotonIniciar", "wait 0.2");
		Assert.Equal (desbloqueado ? "ESCENA_PRECARGA" : "ESCENA_SELECCION_COCHE", Application.loadedLevelName);
		// Starting from a locked car loads nothing and leaves the selection at 0.
		Assert.Equal (desbloqueado ? coche : 0, VariablesGlobales.coche_seleccionado);
	}

	[Theory]
	[InlineData (0, 0, "CarrerasCeroEstrellas")]
	[InlineData (1, 100, "CarrerasUnaEstrellas")]
	[InlineData (2, 500, "CarrerasDosEstrellas")]
	[InlineData (3, 3000, "CarrerasTresEstrellas")]
	public void Los_checkpoints_dan_estrellas_y_experiencia_y_cuentan_la_carrera (int checkpoints, int experiencia, string contador)
	{
		VariablesGlobales.variable_contador_checkpoints = checkpoints;
		Iniciar ("ESCENA_RESULTADO_CARRERA");
		Ordenes ("wait 0.02");
		string pantalla = Pantalla ();
		// The trailing newline makes this an exact match, so an expected 100 cannot match a line
		// showing 1000.
		Assert.Contains ("text ValorExperienciaConseguida: " + experiencia + "\n", pantalla);
		for (int k = 1; k <= 3; k++)
			Assert.Contains ("texture Estrella_" + k + (k <= checkpoints ? " [Estrella]" : " [HuecoEstrella]"), pantalla);
		// The prefs file starts empty, so the stored EXP equals exactly what this race awarded.
		Assert.Equal (experiencia, PlayerPrefs.GetInt ("EXP"));
		Assert.Equal (1, PlayerPrefs.GetInt (contador));
		// Exactly one of the four star counters is bumped, once.
		Assert.Equal (1, new[] { "Cero", "Una", "Dos", "Tres" }.Sum (n => PlayerPrefs.GetInt ("Carreras" + n + "Estrellas")));
	}

	[Theory]
	[InlineData (0, 0, 0, 0, "---")]
	[InlineData (4, 0, 0, 0, "0/10")]
	[InlineData (1, 1, 0, 0, "9.99/10")]
	[InlineData (6, 0, 1, 0, "1.11/10")]
	[InlineData (3, 0, 0, 2, "2.22/10")]
	public void La_categoria_de_piloto_sale_de_las_estrellas_por_carrera (int carreras, int tres, int dos, int una, string categoria)
	{
		PlayerPrefs.SetInt ("CarrerasDisputadas", carreras);
		PlayerPrefs.SetInt ("CarrerasTresEstrellas", tres);
		PlayerPrefs.SetInt ("CarrerasDosEstrellas", dos);
		PlayerPrefs.SetInt ("CarrerasUnaEstrellas", una);
		// The remaining races go to zero stars, so the four counters add up to the race count.
		PlayerPrefs.SetInt ("CarrerasCeroEstrellas", carreras - tres - dos - una);
		Iniciar ("ESCENA_LOGROS_Y_ESTADISTICAS");
		Ordenes ("wait 0.02");
		// With no races the result is "---"; for example, one race with three stars gives
		// "9.99/10", while four zero-star races give "0/10".
		Assert.Equal (categoria, Componente<GUIText> ("DatoCategoriaPiloto").text);
	}

	[Theory]
	[InlineData (null, "Buttons mode 1 - Accelerator Manual", "MarcaBotones")]
	[InlineData ("Botones_0", "Buttons mode 1 - Accelerator Manual", "MarcaBotones")]
	[InlineData ("Volante", "Steering Wheel", "MarcaVolante")]
	[InlineData ("Acelerometro", "Accelerometer", "MarcaAcelerometro")]
	public void Los_controles_abren_con_el_texto_y_la_marca_del_esquema_guardado (string guardado, string texto, string marca)
	{
		// The null row stores nothing, which checks that the default matches "Botones_0".
		if (guardado != null) PlayerPrefs.SetString ("Control", guardado);
		Iniciar ("MENU_OPTIONS_CONTROL_SETTINGS");
		Ordenes ("wait 0.02");
		Assert.Equal (texto, Componente<GUIText> ("InfoControl").text);
		// Exactly one "Marca" texture is on screen, and it is the one for the saved scheme.
		Assert.Equal (new[] { "texture " + marca }, Pantalla ().Split ('\n').Where (l => l.StartsWith ("texture Marca")));
	}

	[Theory]
	[InlineData (1, 30f, "60", "80")]
	[InlineData (1, 150f, "100", "80")]
	[InlineData (2, 100.5f, "101", "110")]
	[InlineData (4, 160.5f, "160", "150")]
	[InlineData (6, 250f, "200", "190")]
	public void Una_marcha_guardada_fuera_de_limites_se_ajusta_y_restaurar_pone_el_defecto (int marcha, float guardada, string ajustada, string defecto)
	{
		PlayerPrefs.SetFloat ("Marcha_" + marcha, guardada);
		Iniciar ("ESCENA_REGLAJES_CAJA_CAMBIOS");
		Ordenes ("wait 0.02");
		// The slider shows the adjusted value; for example, gear 1 shows 60 when 30 is saved and
		// 100 when 150 is saved.
		Assert.Contains ("slider " + marcha + " " + ajustada + " (", Pantalla ());
		Ordenes ("tap BotonRestaurar");
		Assert.Contains ("slider " + marcha + " " + defecto + " (", Pantalla ());
		// Neither the adjustment on load nor the restore tap writes over the saved value.
		Assert.Equal (guardada, PlayerPrefs.GetFloat ("Marcha_" + marcha));
	}
}
