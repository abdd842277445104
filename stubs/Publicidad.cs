// Stand-in for the ad network (interstitials): each call prints one line, nothing is loaded or shown.
using UnityEngine;

public static class Publicidad
{
	public static void IniciarIntersticialAdmob () { Debug.Log ("Publicidad (stand-in): intersticial cargado"); }
	public static void MostrarIntersticialAdmob () { Debug.Log ("Publicidad (stand-in): intersticial mostrado"); }
}
