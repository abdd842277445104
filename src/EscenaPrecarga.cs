using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaPrecarga : MonoBehaviour
{	
	public GUIText guitext_mensaje;
	
	//PONEMOS UN TIEMPO DE ESPERA (SOLO PARA QUE PASE ALGO DE TIEMPO Y ASÍ COMPENSAR EL FINAL DE LA PRIMERA ESCENA AUTOMÁTICA 
	//AL CARGAR, POR EJEMPLO EX LA 'EscenaPresentacion')
	public virtual IEnumerator Start()
	{
		// Waits two seconds and then loads the game scene.
		guitext_mensaje.text = TextoJuego.mensaje_escena_precarga;
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("ESCENA_JUGABLE");
	}
}
