/*
 * Keeps a stopwatch that counts up from IniciarCronometro, or down from the value given to
 * IniciarCronometroRegresivo. The caller must call Cronometro or CronometroRegresivo every frame
 * for the numeric and text values to advance.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CronometroScript : MonoBehaviour
{
	private float start_time;
	private float tiempo_crono;
	
	private string text_time;
	private string text_time_exacto;
	
	private int minutos;
	private int segundos;
	private int fraccion;
	
	/// <summary>
	/// Defaults shown before the first update.
	/// </summary>
	public CronometroScript()
	{
		text_time = "00:00";
		text_time_exacto = "00:00:00";
	}
	
	public virtual void Cronometro()
	{
		tiempo_crono = Time.time - start_time;
		
		minutos = (int)(tiempo_crono / 60);
		segundos = (int)(tiempo_crono % 60);
		// Example: 75.456 s gives minutos 1, segundos 15, fraccion 45, formatted as "01:15" and
		// "01:15:45".
		fraccion = (int)(tiempo_crono * 100 % 100);
		
		text_time = string.Format("{0:00}:{1:00}", minutos, segundos);
		text_time_exacto = string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, fraccion);
		
	}
	public virtual void CronometroRegresivo()
	{
		tiempo_crono -= Time.deltaTime;
		
		// Once the count reaches zero, the texts are no longer rewritten and keep their last
		// value, while tiempo_crono keeps falling below zero.
		if ((tiempo_crono) <= 0) {
			minutos = 0;
			segundos = 0;
			fraccion = 0;
		} else {
			minutos = (int)(tiempo_crono / 60);
			segundos = (int)(tiempo_crono % 60);
			fraccion = (int)(tiempo_crono * 100 % 100);
			
			text_time = string.Format("{0:00}:{1:00}", minutos, segundos);
			text_time_exacto = string.Format("{0:00}:{1:00}:{2:00}", minutos, segundos, fraccion);
		}
	}
	
	public virtual float TiempoCronoNumerico()
	{
		return tiempo_crono;
	}
	
	public virtual string TiempoCronoTexto()
	{
		return text_time;
	}
	
	public virtual string TiempoCronoTextoExacto()
	{
		return text_time_exacto;
	}
	
	public virtual void IniciarCronometro()
	{
		start_time = Time.time;
	}
	
	public virtual void IniciarCronometroRegresivo(float t)
	{
		tiempo_crono = t;
	}
}
