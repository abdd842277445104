using System;
using UnityEngine;

/// <summary>
/// Expects at least three checkpoints; Start hides the second and third, and each call to
/// ActivarSiguienteCheckPoint shows the next one in order.
/// </summary>
[System.Serializable]
public class GestionCheckPoints : MonoBehaviour
{
	
	//lista de gameobjects que contiene todos los checkpoints en su orden correspondiente
	public GameObject[] array_check_points;
	
	//almacena el número de checkpoint en el que está el jugador
	private int contador;
	
	public virtual GameObject[] GetCheckPoints()
	{
		return this.array_check_points;
	}
	
	// Use this for initialization
	public virtual void Start()
	{
		array_check_points[1].SetActive(false);
		array_check_points[2].SetActive(false);
	}
	
	//activa el checkpoint cuyo número es mayor en 1 al actual 
	public virtual void ActivarSiguienteCheckPoint()
	{
		// Going past the last checkpoint throws an index error.
		contador += 1;
		array_check_points[contador].SetActive(true);
	}

}
