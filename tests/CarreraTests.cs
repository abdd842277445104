/*
 * Runs whole races in ESCENA_JUGABLE. Each test starts the scene, moves simulated time forward
 * with string commands, and checks component state and the screen text dump. One test puts the car
 * on each checkpoint in turn, then checks the completion message, the result scene and three
 * stars. The other checks the countdown, which is derived from the path length, and then
 * disqualification, either by running out of time or by touching a limiter trigger.
 */
using System;
using UnityEngine;
using Xunit;

public class CarreraTests : Prueba
{
	// Lleva el coche parado al checkpoint, como si hubiera llegado conduciendo
	static void Llevar (GameObject checkpoint)
	{
		// Only x and z come from the checkpoint, so the car keeps its current height.
		Jugador ().transform.position = new Vector3 (checkpoint.transform.position.x, Jugador ().transform.position.y, checkpoint.transform.position.z);
		// With zero velocity the car stays on the checkpoint during the next wait instead of
		// carrying speed past it.
		Jugador ().rigidbody.velocity = Vector3.zero;
	}

	[Fact]
	public void Los_tres_checkpoints_completan_la_carrera_y_llevan_al_resultado ()
	{
		Iniciar ("ESCENA_JUGABLE");
		GameObject[] checkpoints = Componente<GestionCheckPoints> ("GestionCheckPoints").GetCheckPoints ();
		// At 6.1 s the start wait is over: only the first checkpoint is active.
		Ordenes ("wait 6.1");
		Assert.True (checkpoints[0].activeSelf);
		Assert.False (checkpoints[1].activeSelf);
		// Checkpoints go in index order. Each one switches off within 0.1 s of the car reaching
		// it, so the counter ends at 3.
		for (int i = 0; i < 3; i++)
		{
			Llevar (checkpoints[i]);
			Ordenes ("wait 0.1");
			Assert.False (checkpoints[i].activeSelf);
		}
		Assert.Equal (3, VariablesGlobales.variable_contador_checkpoints);
		Ordenes ("wait 1");
		Assert.Contains ("text Mensaje: COMPLETADO", Pantalla ());
		Ordenes ("wait 4");
		Assert.Equal ("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		// Three checkpoints give 3000 experience and the third star.
		Assert.Contains ("text ValorExperienciaConseguida: 3000", Pantalla ());
		Assert.Contains ("texture Estrella_3 [Estrella]", Pantalla ());
	}

	// Sin tiempo, o tocando un limitador de la zona de carrera, el coche queda descalificado
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void Sin_tiempo_o_en_un_limitador_queda_descalificado (bool limitador)
	{
		Iniciar ("ESCENA_JUGABLE");
		Ordenes ("wait 1");
		Assert.Contains ("text Mensaje: Complete the checkpoints", Pantalla ());
		// The clock is still hidden at 5.9 s and running by 6.1 s.
		Ordenes ("wait 4.9");
		Assert.DoesNotContain ("Crono", Pantalla ());
		Ordenes ("wait 0.2");
		// El tiempo es el camino por los tres checkpoints dividido entre 10
		GameObject[] c = Componente<GestionCheckPoints> ("GestionCheckPoints").GetCheckPoints ();
		// For legs of 50, 80 and 70 m the allotted time is 200 / 10 = 20 s. The clock may already
		// have used up to 0.2 s of it.
		float tiempo = (Vector3.Distance (Jugador ().transform.position, c[0].transform.position) + Vector3.Distance (c[0].transform.position, c[1].transform.position) + Vector3.Distance (c[1].transform.position, c[2].transform.position)) / 10;
		float queda = Componente<CronometroScript> ("GameLogic").TiempoCronoNumerico ();
		Assert.InRange (queda, tiempo - 0.2f, tiempo);
		Assert.Contains ("text Crono: Tiempo : ", Pantalla ());
		// Waiting queda - 0.1 s, written with an invariant decimal point, leaves the clock just
		// short of zero. The message must not appear yet. On a limiter, the car has only just been
		// placed. The next 0.2 s brings the message in both cases.
		if (limitador) Llevar (GameObject.Find ("MuroTrigger(Clone)"));
		else Ordenes (FormattableString.Invariant ($"wait {queda - 0.1f}"));
		Assert.DoesNotContain ("Time is up", Pantalla ());
		Ordenes ("wait 0.2");
		Assert.Contains ("text Mensaje: Time is up", Pantalla ());
		Ordenes ("wait 4");
		Assert.Equal ("ESCENA_RESULTADO_CARRERA", Application.loadedLevelName);
		// Disqualification leaves the first star slot empty.
		Assert.Contains ("texture Estrella_1 [HuecoEstrella]", Pantalla ());
	}
}
