using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SonidoMotor : MonoBehaviour {
	
	// RPM's mínimas de forma aproximada
	public float min_pitch;
	//  RPM's máximas de forma aproximada
	public float max_pitch;
	//  Factor clave de forma aproximada de RPM's mínimas y máximas aceptables
	public float divisor_pitch;
	// Referencia al script RPM
	private RPM script_rpm;

	void Start () {
		script_rpm = (RPM) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(RPM));
	}
	
	void Update () {
		// Aplicamos las rpm's obtenidas de nuestro script RPM al tono del audio del motor de nuestro coche
		audio.pitch = Mathf.Abs(script_rpm.GetRpm() / divisor_pitch);
		audio.pitch = Mathf.Clamp(audio.pitch, min_pitch, max_pitch);
	}
	
	public IEnumerator ActivarAudioMotor(float t)
	{
	    yield return new WaitForSeconds(t);
		audio.Play();
	}
	
	void OnEnable()
	{
		// Each time the component is enabled, the engine sound starts after a one-second delay.
		StartCoroutine(ActivarAudioMotor(1));
	}
	
	void OnDisable()
	{
		audio.Stop();
	}
}
