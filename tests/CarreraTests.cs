using UnityEngine;
using Xunit;

public class CarreraTests : Prueba
{
	// Lleva el coche parado al checkpoint, como si hubiera llegado conduciendo
	static void Llevar (GameObject checkpoint)
	{
		Jugador ().transform.position = new Vector3 (checkpoint.transform.position.x, Jugador ().transform.position.y, checkpoint.transform.position.z);
		Jugador ().rigidbody.velocity = Vector3.zero;
	}

	[Fact]
	public void Los_tres_checkpoints_completan_la_carrera_y_llevan_al_resultado ()
	{
		Iniciar ("ESCENA_JUGABLE");
		GameObject[] checkpoints = Componente<GestionCheckPoints> ("GestionCheckPoints").GetCheckPoints ();
		Ordenes ("wait 6.1");
		Assert.True (checkpoints[0].activeSelf);
		Assert.False (checkpoints[1].activeSelf);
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
		Assert.Contains ("text ValorExperienciaConseguida: 3000", Pantalla ());
		Assert.Contains ("texture Estrella_3 [Estrella]", Pantalla ());
	}
}
