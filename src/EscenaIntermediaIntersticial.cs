/*
 * Shows an interstitial ad, waits two seconds, then loads the car selection scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

// Clase utilizada para mostrar publicidad
[System.Serializable]
public class EscenaIntermediaIntersticial : MonoBehaviour
{	
	
	IEnumerator Start ( ) 
	
	{
		
	
		// WaitForSeconds runs on scaled time, so a time scale left at zero by an earlier scene
		// would stall the wait forever.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		
		Publicidad.MostrarIntersticialAdmob();
				
		
		yield return new WaitForSeconds (2);
		
		
		Application.LoadLevel("ESCENA_SELECCION_COCHE");
		
		}				
}
