using UnityEngine;

public class ControlSonidosMotor : MonoBehaviour {
	
	// Componentes SonidoMotor del coche
	private Component[] array_sonidos_motor;
	// El sonido del motor está activado?
	private bool sonido_motor_activado = true;
	
	void Awake ()
	{
		array_sonidos_motor = GetComponentsInChildren(typeof(SonidoMotor));
	}
	
	public bool EstadoSonidoMotor () { return sonido_motor_activado; }
	
	// SonidoMotor detiene su audio en OnDisable y lo arranca en OnEnable
	public void DesactivarSonidoMotor ()
	{
		sonido_motor_activado = false;
		foreach (SonidoMotor sonido in array_sonidos_motor)
			sonido.enabled = false;
	}
	
	public void ActivarSonidoMotor ()
	{
		sonido_motor_activado = true;
		foreach (SonidoMotor sonido in array_sonidos_motor)
			sonido.enabled = true;
	}
}
