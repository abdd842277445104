using System;
using UnityEngine;

// Clase utilizada para lanzar publicidad
[System.Serializable]
public class IniciarPublicidad : MonoBehaviour
{
	
		void Start ()
		{
			
			// Called once when this object starts, each time its scene loads.
			Publicidad.IniciarIntersticialAdmob();
			
		}
}
