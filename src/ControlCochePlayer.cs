/*
 * Each physics step turns the throttle, brake and steering last stored by SetInputs into gear
 * changes, wheel torques, steering, drag and a sideways correction on the car's rigidbody. It also
 * tracks drifting from the rear wheels' sideways slip. Awake takes the sibling ParametrosCoche,
 * EfectosCoche and RPM components and the GestionarSalida on the GameLogic object. Start then
 * reads the four wheel colliders from ParametrosCoche, so FixedUpdate relies on both having run.
 */
using UnityEngine;
using System.Collections;

public class ControlCochePlayer : MonoBehaviour {
	
	// Ruedas del coche
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	
	// Referencias a los otros scripts
	private ParametrosCoche script_parametros_coche;
	private EfectosCoche script_efectos_coche;
	private RPM script_rpm;
	private GestionarSalida script_gestionar_salida;
	
	private float input_motor;			// Acelerador 0..1
	private float input_freno;			// Freno 0..1
	private float input_giro;			// Dirección -1..1
	
	private int marcha_actual;			// Marcha 0..5
	/// <summary>
	/// Holds the previous step's state, so the start and the end of a drift each trigger their call
	/// once.
	/// </summary>
	private bool driftando;				// El coche está en drifting?
	
	public int GetMarchaActual () { return marcha_actual; }
	public float GetInputMotor () { return input_motor; }
	
	// Llamado por Controles cada frame
	public void SetInputs (float motor, float freno, float giro)
	{
		input_motor = motor;
		input_freno = freno;
		input_giro = giro;
	}
	
	void Awake ()
	{
		script_parametros_coche = GetComponent(typeof(ParametrosCoche)) as ParametrosCoche;
		script_efectos_coche = GetComponent(typeof(EfectosCoche)) as EfectosCoche;
		script_rpm = GetComponent(typeof(RPM)) as RPM;
		script_gestionar_salida = GameObject.Find("GameLogic").GetComponent(typeof(GestionarSalida)) as GestionarSalida;
	}
	
	// In Start, after ParametrosCoche.Awake, as in RPM
	void Start ()
	{
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo();
	}
	
	void FixedUpdate ()
	{
		// Velocidad en km/h
		float velocidad = rigidbody.velocity.magnitude * 3.6f;
		// The speed above is m/s times 3.6, so 10 m/s is 36 km/h. The sixth gear's top speed stops
		// the drive torque and marks the end of the steering reduction.
		float velocidad_maxima = script_parametros_coche.GetVelocidadMaximaMarcha(5);
		
		// Cambio de marchas automático
		if (marcha_actual < 5 && velocidad > script_parametros_coche.GetVelocidadMaximaMarcha(marcha_actual))
		{
			// The car shifts up above the current gear's limit and down below the previous gear's
			// limit, and the else allows one change per step. With 60 for gear 1 and 90 for gear
			// 2, gear 2 goes up above 90, down below 60, and holds at 75.
			marcha_actual++;
			script_efectos_coche.FuegoEscape(0);
		}
		else if (marcha_actual > 0 && velocidad < script_parametros_coche.GetVelocidadMaximaMarcha(marcha_actual - 1))
		{
			marcha_actual--;
			script_efectos_coche.FuegoEscape(1);
		}
		
		// Tracción: nada antes de la salida ni a partir de la velocidad máxima de la sexta
		float par_motor = 0;
		// A torque of 400 at half throttle gives 200 on each driven wheel.
		if (script_gestionar_salida.GetSalidaPermitida() && velocidad < velocidad_maxima)
			par_motor = script_parametros_coche.GetEngineTorque() * input_motor;
		
		// Traccion_4x4 passes both checks, so all four wheels are driven.
		if (script_parametros_coche.GetTipoTraccion() != TipoTraccion.Traccion_trasera)
		{
			rueda_delantera_derecha.motorTorque = par_motor;
			rueda_delantera_izquierda.motorTorque = par_motor;
		}
		if (script_parametros_coche.GetTipoTraccion() != TipoTraccion.Traccion_delantera)
		{
			rueda_trasera_derecha.motorTorque = par_motor;
			rueda_trasera_izquierda.motorTorque = par_motor;
		}
		
		// Frenos
		float par_freno = input_freno * script_parametros_coche.GetInputFrenos();
		rueda_delantera_derecha.brakeTorque = par_freno;
		rueda_delantera_izquierda.brakeTorque = par_freno;
		rueda_trasera_derecha.brakeTorque = par_freno;
		rueda_trasera_izquierda.brakeTorque = par_freno;
		
		// Dirección: el giro baja hasta un quinto entre velocidad_comienzo_reduccion_giro y la velocidad máxima
		float angulo = Mathf.Clamp(input_giro * script_parametros_coche.GetSensibilidadControles() * script_parametros_coche.GetAnguloGiro(), -script_parametros_coche.GetAnguloGiro(), script_parametros_coche.GetAnguloGiro());
		// Reducing from 50 km/h up to a 250 km/h top speed, 150 km/h gives a factor of 0.5 and
		// turns 30 degrees into 18.
		angulo = Mathf.Lerp(angulo, angulo / 5, Mathf.InverseLerp(script_parametros_coche.GetVelocidadComienzoReduccionGiro(), velocidad_maxima, velocidad));
		rueda_delantera_derecha.steerAngle = angulo;
		rueda_delantera_izquierda.steerAngle = angulo;
		
		// Drag
		rigidbody.drag = rigidbody.velocity.magnitude / script_parametros_coche.GetDivisorDrag();
		
		// Ayuda de dirección: contrarresta la velocidad lateral
		if (script_parametros_coche.GetAyudaDireccion())
		{
			// This is the sideways speed, positive to the right. Because the push is scaled by
			// mass, that speed shrinks by itself over the divisor each second: 2 m/s with divisor
			// 4 loses 0.5 m/s per second.
			float velocidad_lateral = Vector3.Dot(rigidbody.velocity, transform.right);
			rigidbody.AddForce(-transform.right * velocidad_lateral * rigidbody.mass / script_parametros_coche.GetDivisorEnderezarDireccion());
		}
		
		// Drifting según el deslizamiento lateral de las ruedas traseras
		WheelHit hit_trasera_derecha;
		WheelHit hit_trasera_izquierda;
		rueda_trasera_derecha.GetGroundHit(out hit_trasera_derecha);
		rueda_trasera_izquierda.GetGroundHit(out hit_trasera_izquierda);
		bool en_drifting = Mathf.Abs(hit_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDrifting() || Mathf.Abs(hit_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDrifting();
		
		// Only the steps where the state changes call out here, while EfectosCoche still gets the
		// state every step.
		if (en_drifting && !driftando)
			script_rpm.ModificarParametrosRPMDrifting();
		else if (!en_drifting && driftando)
			StartCoroutine(script_parametros_coche.SetEngineTorqueSalidaDrifting(1));
		
		driftando = en_drifting;
		script_efectos_coche.SetDriftando(driftando);
	}
}
