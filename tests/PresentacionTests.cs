/*
 * Drives the intro scene through the host's text commands and checks its subtitle text in English
 * and Spanish, and its timed switch to car selection.
 */
using UnityEngine;
using Xunit;

public class PresentacionTests : Prueba
{
	[Fact]
	public void La_intro_muestra_el_subtitulo_y_pasa_a_la_seleccion_a_los_tres_segundos ()
	{
		Iniciar ("MENU_PRINCIPAL");
		// Waiting 2.9 and then 0.2 seconds brackets the three-second switch: the intro is still on
		// screen just before it and the car selection is loaded just after.
		Ordenes ("wait 2.9");
		Assert.Contains ("text Subtitulo: Presents", Pantalla ());
		Ordenes ("wait 0.2");
		Assert.Equal ("ESCENA_SELECCION_COCHE", Application.loadedLevelName);
	}

	[Fact]
	public void El_subtitulo_sale_en_espanol_con_el_sistema_en_espanol ()
	{
		// The base constructor set English, so this has to come before Iniciar for the scene to
		// start up in Spanish.
		Application.systemLanguage = SystemLanguage.Spanish;
		Iniciar ("MENU_PRINCIPAL");
		Assert.Contains ("text Subtitulo: Presenta", Pantalla ());
	}
}
