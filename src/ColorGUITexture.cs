using UnityEngine;

public class ColorGUITexture : MonoBehaviour {
	
	// Clase de guitexture
	public bool color_nivel_bajo, color_nivel_medio, color_nivel_alto;
	// Referencia al script de la escena de selección de coche
	private EscenaSeleccionCoche script_escena_seleccion_coche;
	
	void Start () 
	{
		script_escena_seleccion_coche = (EscenaSeleccionCoche) GameObject.Find("Logic").GetComponent(typeof(EscenaSeleccionCoche));
		// Clase de guitexture
		if(color_nivel_bajo)
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelBajo();
		else if(color_nivel_medio)
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelMedio();
		else if(color_nivel_alto)
			guiTexture.color = script_escena_seleccion_coche.GetColorNivelAlto();
		// Color por defecto
		else
			guiTexture.color = Color.black;
	}	
}
