/*
 * Static state shared across scenes: a rain flag, a music toggle that starts on, the index of the
 * selected car and a checkpoint counter.
 */
using System;
using UnityEngine;
[System.Serializable]
public class VariablesGlobales : MonoBehaviour
{
	[System.NonSerialized]
	public static bool		lluvia_activa;


	[System.NonSerialized]
	public static bool		reproducir_musica = true;

	
	[System.NonSerialized]
	public static int		coche_seleccionado;


	[System.NonSerialized]
	public static int 		variable_contador_checkpoints;
}
