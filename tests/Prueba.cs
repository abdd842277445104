/*
 * Shared base for the scene tests. The constructor points PlayerPrefs at a fresh temp file,
 * captures host output, fixes the random seed and language, and resets the global game variables.
 * This gives each test the same starting state. The helpers wrap the Programa host: Iniciar loads
 * a scene, Ordenes runs text commands in order, and Pantalla returns the screen as text. Test
 * parallelization is disabled because all of this state is static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the host at a scene, with its own PlayerPrefs file and a fixed seed
public abstract class Prueba : IDisposable
{
	protected readonly StringWriter salida = new StringWriter ();
	readonly string preferencias = Path.GetTempFileName ();

	protected Prueba ()
	{
		PlayerPrefs.ruta = preferencias;
		Motor.salida = salida;
		UnityEngine.Random.seed = 7;
		Application.systemLanguage = SystemLanguage.English;
		TextoJuego.EstablecerIdioma ();
		VariablesGlobales.lluvia_activa = false;
		VariablesGlobales.reproducir_musica = true;
		VariablesGlobales.coche_seleccionado = 0;
		VariablesGlobales.variable_contador_checkpoints = 0;
	}

	protected void Iniciar (string escena) { Programa.Iniciar (escena); }

	protected void Ordenes (params string[] ordenes) { foreach (string orden in ordenes) Programa.Ejecutar (orden); }

	protected string Pantalla () { return Programa.Mostrar (); }

	protected static T Componente<T> (string objeto) where T : Component { return GameObject.Find (objeto).GetComponent<T> (); }

	protected static GameObject Jugador () { return GameObject.FindGameObjectWithTag ("Player"); }

	public void Dispose ()
	{
		File.Delete (preferencias);
		// Fails the test if the host counted any errors, with the captured output as the failure
		// message.
		Assert.True (Motor.errores == 0, salida.ToString ());
	}
}
