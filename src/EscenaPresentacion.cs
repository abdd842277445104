using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaPresentacion : MonoBehaviour
{
	
	public GUIText subtitulo;
	
	// Use this for initialization
	//DIVIDIMOS LA ASIGNACION DE GUIs EN ESTE INICIO DE LA ESCENA PARA QUE CARGUE PRIMERO LO PRIMORDIAL
	//EN LA MAYORÍA DE LOS CASOS, ESTO TIENE QUE VER CON LA INTERFAZ
	public virtual void Awake()
	{
		// The language must be set before AjustarGUI reads the TextoJuego strings; Awake runs this
		// before any Start.
		TextoJuego.EstablecerIdioma();
		this.AjustarGUI();
	}
	
	public virtual IEnumerator Start()
	{
		// The intro stays on screen for three seconds before the car selection scene loads.
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("ESCENA_SELECCION_COCHE");
	}
	
	//FUNCION PARA AJUSTAR LAS CADENAS DE TEXTO CON RESPECTO AL IDIOMA ELEGIDO DESDE LA CLASE 'TEXTOJUEGO'
	//LA MISMA SE EJECUTA EN SCRIPTS DE OTRAS ESCENAS
	public virtual void AjustarGUI()
	{
		this.subtitulo.text = TextoJuego.presenta;
	}
}
