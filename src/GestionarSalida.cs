/*
 * Holds the start flag false for 6 seconds after the scene starts while the opening message is
 * shown; GameLogic polls this flag to begin the countdown.
 */
using UnityEngine;
using System.Collections;

public class GestionarSalida : MonoBehaviour {
	
	private bool salida_permitida ;
	
	private GUICarrera script_informacion_gui_carrera ;
	
	public bool GetSalidaPermitida()
	{
		return salida_permitida ;
	}
	// Use this for initialization
	public IEnumerator Start () {
		
		script_informacion_gui_carrera = GetComponent(typeof(GUICarrera))  as GUICarrera;
		
		
			salida_permitida = false ;
		script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.mensaje_inicio_partida,3) ;
		yield return new WaitForSeconds(6) ;
		salida_permitida = true ;
	}
}
