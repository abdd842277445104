using UnityEngine;

public class RPM : MonoBehaviour {
	
	// Rueda en la posición frontal izquierda
	private WheelCollider rueda_delantera_izquierda;
	// Rueda en la posición frontal derecha
	private WheelCollider rueda_delantera_derecha;
	// Rueda en la posición trasera izquierda
	private WheelCollider rueda_trasera_izquierda;
	// Rueda en la posición trasera derecha
	private WheelCollider rueda_trasera_derecha;
	// Variable para variar la velocidad de cambio de creación de las rpm's
	private float velocidad=40;
	// Intervalo de revoluciones entre las que oscilarán las rpm's
	private float rango=1000;
	// Tiempo que siguen oscilando las revoluciones mientras no hay entrada
	private float tiempo_rango=0;
	// Tiempo de retardo para empezar a oscilar las rpm's tras no recibir entrada
	private float retardo_rango=0.5F;
	// Revoluciones iniciales cuando empiezan a oscilar las rpm's
	private float revoluciones_iniciales=8000;
	// Referencia al script de parámetros del coche
	private ParametrosCoche script_parametros_coche;
	// Referencia al script de control del coche del player
	private ControlCochePlayer script_control_coche_player;
	// Referencia al script de gestionar salida
	private GestionarSalida script_gestionar_salida;
	// Referencia al script de los efectos visuales y parciles del coche
	private EfectosCoche script_efectos_coche;
	// RPM's del coche
	private float rpm;
	// Ver RPM's en relación a la rueda frontal derecha
	public bool rpm_modo_0;
	// Ver RPM's en relación a la caja de cambios
	public bool rpm_modo_1;
	
	public float GetRpm(){
		return rpm;
	}
	
	void Awake()
	{
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));
		script_control_coche_player = (ControlCochePlayer) GetComponent(typeof(ControlCochePlayer));
		script_gestionar_salida = (GestionarSalida) GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida));
		script_efectos_coche=(EfectosCoche) GetComponent(typeof(EfectosCoche));
	}
	
	/// <summary>
	/// Wheel colliders are fetched in Start rather than Awake, so ParametrosCoche has already run
	/// its own Awake.
	/// </summary>
	void Start () {
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
	}
	
	void Update () {
		// Ver RPM's en relación a la rueda frontal derecha
		if(rpm_modo_0)
		{
			// La carrera no ha comenzado
			if(!script_gestionar_salida.GetSalidaPermitida())
			{
				// Si pisamos aceleración botamos las rpm's
				if(script_control_coche_player.GetInputMotor()>0)
				{
					// Rpm's > 7000
					if(rpm>7000)
					{
						// Botar
						rpm = Mathf.Lerp(rpm, Mathf.Sin(Time.time*velocidad)*rango + revoluciones_iniciales, 0.1F);
					}
					// Rpm's iniciales
					else
					{
						// Subimos las rpm's
						rpm+=20000*Time.deltaTime;
					}
				}
				// No pisamos aceleración
				else
				{
					// Retornamos a las rpm's mínimas (1000)
					rpm = Mathf.Lerp(rpm, 1000, 0.3F);
				}
			}
			// La carrera ha empezado
			else
			{
				// Once the race starts, revs follow the front right wheel times the current gear
				// ratio, scaled by 4 and eased in at 10% per frame.
				rpm = Mathf.Lerp(rpm, 4*Mathf.Abs(rueda_delantera_derecha.rpm) * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual()), 0.1F);
			}
			// Both branches end here, so mode 0 always reports between 1000 and 8500.
			rpm = Mathf.Clamp(rpm, 1000, 8500);
		}
		// Ver RPM's en relación a la caja de cambios
		else if(rpm_modo_1)
		{	
			// Unlike mode 0, this value is neither smoothed nor clamped, and it goes negative when
			// the wheel turns backwards.
			rpm = rueda_delantera_derecha.rpm * script_parametros_coche.GetGearRatio(script_control_coche_player.GetMarchaActual());
		}
	}
	
	/// <summary>
	/// Widens the wobble to a random 1000-1499 (integer Random.Range excludes the top value); it
	/// only affects the pre-start oscillation.
	/// </summary>
	public void ModificarParametrosRPMDrifting ()
	{
		// Intervalo de revoluciones entre las que oscilarán las rpm's
		rango = Random.Range(1000,1500);
	}
	
}
