using UnityEngine;
using System.Collections;

[System.Serializable]
public class CurvaDeFriccion : object 
{
	public float forward_friction_extremum_slip; 					// Deslizamiento al que se produce la fuerza máxima (suele ser el 20% bajo)
	public float forward_friction_extremum_value; 					// Fuerza máxima Frontal
	public float forward_friction_asymptote_slip; 					// Deslizamiento asintótico (si es mayor que forward_friction_extremum_slip => velocidad_actual - velocidad_deseada)
    public float forward_friction_asymptote_value; 				// Fuerza frontal asintótica
    /// <summary>
    /// The stiffness factors are limited to 0–1 in the inspector. The multipliers in
    /// ParametrosCoche can push the applied value outside that range.
    /// </summary>
    [Range(0,1)]
    public float forward_friction_stiffness_factor; 				// Llega... factor de amplificación de la fuerza frontal

	public float sideways_friction_extremum_slip; 				// Deslizamiento al que se produce la fuerza máxima (suele ser el 20% bajo)
	public float sideways_friction_extremum_value; 				// Fuerza máxima lateral
	public float sideways_friction_asymptote_slip;				// Deslizamiento asintótico (si es mayor que sideways_friction_asymptote_slip => fuerza = fuerza asintótica)
	public float sideways_friction_asymptote_value;				// Fuerza lateral asintótica
	[Range(0,1)]
	public float sideways_friction_stiffness_factor;				// Llega... factor de amplificación de la fuerza lateral

	public CurvaDeFriccion () {}

}

[System.Serializable]
public class ParametrosCoche : MonoBehaviour
{
	public TipoReglajes tipo_reglajes;						// Indica cual es el conjunto de parámetros de control del coche: Formula_1 || Rally
	public TipoTraccion tipo_traccion;						// Indica cual es el tipo de tracción del coche: 4x4, tracción_trasera, tracción_delantera
	
	// Parámetros del motor y relacionados:
	public float engine_torque; 							// Fuerza que aplica el rigidbody al girar las ruedas
	/// <summary>
	/// This is used only by SetEngineTorqueSalidaDrifting for the duration it is given, after which
	/// engine_torque_original is restored.
	/// </summary>
	public float engine_torque_salida_drifting;			// Es el engine_torque que se aplicará al salir del Drifting durante un tiempo WaitForSeconds( tiempo )
	private float engine_torque_original;					// El engine_torque original

	// Parámetros de los inputs a times 
	public float max_input_frenos;							// Input máximo de los frenos
	public float min_input_frenos;							// Input mínimo de los frenos
	public float input_frenos;								// Input de los frenos
	public float max_sensibilidad_controles;				// Sensibilidad máxima de los controles
	public float min_sensibilidad_controles;				// Sensibilidad mínima de los controles
	public float sensibilidad_controles;					// Sensibilidad de los controles

	public bool ayuda_direccion;							// ¿El coche endereza la dirección para corregir derrapes?
	public int angulo_giro;									// Ángulo de giro máximo de las ruedas delanteras, grados
	public int velocidad_comienzo_reduccion_giro;			// A partir del cual vamos disminuyendo el ángulo de giro hasta los velocidad_maxima_coche
		
	public float divisor_drag;								// Divisor para el drag
	public float divisor_enderezar_direccion;				// Divisor para AplicarFuerzaEnderezarDireccion
	public Vector3 centro_de_masa; 							// Centro de masa del objeto para el rigidbody
	public float altura_suspension;							// Distancia de suspensión de los wheel_colliders
	
	public float factor_stiffness_friccion_lateral_drifting;	// Factor de amplificación para sideway_friction.stiffness
	public float factor_stiffness_friccion_lateral_superficies_deslizantes;	// Factor de amplificación para sideway_friction.stiffness en todas las superficies menos asfalto y tierra
	public float factor_stiffness_friccion_frontal_superficies_deslizantes;	// Factor de amplificación para forward_friction.stiffness en todas las superficies menos asfalto y tierra
	public float sideways_slip_minimo_drifting;
	public float sideways_slip_minimo_derrape;
	
	/// <summary>
	/// This is indexed by gear through GetGearRatio with no bounds check, so every gear number a
	/// caller passes must exist here.
	/// </summary>
	public float[] array_gear_ratio;

	/// <summary>
	/// This gets filled in Awake from the tuning set and then overridden per gear from PlayerPrefs.
	/// It must hold at least six entries, because Awake writes indices 0–5.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;
		
	public WheelCollider wheel_collider_delantero_derecho;
	public WheelCollider wheel_collider_delantero_izquierdo;
	public WheelCollider wheel_collider_trasero_derecho;
	public WheelCollider wheel_collider_trasero_izquierdo;
	
	private WheelCollider[] array_wheel_colliders;
	
	public CurvaDeFriccion curva_de_friccion;

	private int resistencia_impactos;										// resistencia_impactos 
	private int resistencia_neumaticos;										// resistencia_neumaticos
	
	
	
	
	
	public virtual void SetEngineTorque (float e) { engine_torque = e; engine_torque_original = e; }
	/// <summary>
	/// Starting a second call while one is still running lets the first one restore the original
	/// torque early. The value restored is the one last given to SetEngineTorque.
	/// </summary>
	public virtual IEnumerator SetEngineTorqueSalidaDrifting (float t) 
	{
		engine_torque = engine_torque_salida_drifting;
		yield return new WaitForSeconds (t);
		engine_torque = engine_torque_original;
	}
	
	public virtual void SetInputFrenos (float i) 
	{ 
		input_frenos = i;
		// Each setter writes straight to PlayerPrefs, so the value persists across sessions under
		// the same key that Awake reads back.
		PlayerPrefs.SetFloat ("AjustesInputFrenos",input_frenos);
	}
	
	/// <summary>
	/// The slider float is truncated, not rounded; for example, 2.9 is stored as 2.
	/// </summary>
	public virtual void SetResistenciaImpactos (float r) { resistencia_impactos = (int)r; }
	public virtual void SetResistenciaNeumaticos (float r) { resistencia_neumaticos = (int)r; }
	public virtual void SetSensibilidadControles (float s) 
	{ 
		sensibilidad_controles = s;
		PlayerPrefs.SetFloat ("SensibilidadControles",sensibilidad_controles); 
	}
	
	public virtual void SetAyudaDireccion (bool b) 
	{ 
		// The setting is stored as an int: 1 means on and 0 means off.
		ayuda_direccion = b;
		if (b == true)
			PlayerPrefs.SetInt ("AyudaDireccion",1); 
		else PlayerPrefs.SetInt ("AyudaDireccion",0);
	}
	
	
	public virtual TipoReglajes GetTipoReglajes () { return tipo_reglajes; }
	public virtual TipoTraccion GetTipoTraccion () { return tipo_traccion; }
	
	public virtual float GetEngineTorque () { return engine_torque; }
	
	public virtual float GetDivisorDrag () { return divisor_drag; }
	
	public virtual float GetDivisorEnderezarDireccion () { return divisor_enderezar_direccion; }
	
	public virtual float GetGearRatio (int m) { return array_gear_ratio[m]; }
	
	public virtual int GetAnguloGiro () { return angulo_giro; }
	
	public virtual int GetVelocidadComienzoReduccionGiro () {return velocidad_comienzo_reduccion_giro; }
	
	
	public virtual float GetSidewaysSlipMinimoDerrape () { return sideways_slip_minimo_derrape; }
	public virtual float GetSidewaysSlipMinimoDrifting () { return sideways_slip_minimo_drifting; }
	
	
	public virtual bool GetAyudaDireccion () { return ayuda_direccion; }

	public virtual float GetVelocidadMaximaMarcha (int m) { return array_velocidad_maxima_marchas[m]; }
	
	public virtual float GetFactorDrifting () { return factor_stiffness_friccion_lateral_drifting; }
	
	public virtual CurvaDeFriccion GetCurvaDeFriccion () { return curva_de_friccion; }
	
	public virtual float GetInputFrenos () { return input_frenos; }
	public virtual float GetMaxInputFrenos () { return max_input_frenos; }
	public virtual float GetMinInputFrenos () { return min_input_frenos; }
	
	public virtual float GetSensibilidadControles () { return sensibilidad_controles; }
	public virtual float GetMaxSensibilidadControles () { return max_sensibilidad_controles; }
	public virtual float GetMinSensibilidadControles () { return min_sensibilidad_controles; }
	
	public virtual WheelCollider GetWheelColliderDelanteroDerecho () { return wheel_collider_delantero_derecho; }
	public virtual WheelCollider GetWheelColliderDelanteroIzquierdo () { return wheel_collider_delantero_izquierdo; }
	public virtual WheelCollider GetWheelColliderTraseroDerecho () { return wheel_collider_trasero_derecho; }
	public virtual WheelCollider GetWheelColliderTraseroIzquierdo () { return wheel_collider_trasero_izquierdo; }
	
	public virtual void Awake () 
	{
		// This captures the inspector torque before any drifting boost, so
		// SetEngineTorqueSalidaDrifting can restore it.
		engine_torque_original = engine_torque;
		
		// If tipo_reglajes is neither Formula_1 nor Rally, the array stays null and the per-gear
		// reads below throw.
		if (tipo_reglajes == TipoReglajes.Formula_1)
			array_velocidad_maxima_marchas = ReglajesCoche.array_velocidad_maxima_marchas_formula_1.Clone () as float[];
		
		else if (tipo_reglajes == TipoReglajes.Rally)
			array_velocidad_maxima_marchas = ReglajesCoche.array_velocidad_maxima_marchas_rally.Clone () as float[];
		
		// The default is the midpoint of the range; for example, min 1 and max 3 give 2.
		sensibilidad_controles = PlayerPrefs.GetFloat ("SensibilidadControles",((max_sensibilidad_controles+min_sensibilidad_controles)/2));
	
		// The default is the midpoint of the range, as for the sensitivity.
		input_frenos = PlayerPrefs.GetFloat ("AjustesInputFrenos",((max_input_frenos+min_input_frenos)/2));
	
		// An unset key counts as 1, meaning on. Any other stored value leaves the inspector
		// setting unchanged.
		if (PlayerPrefs.GetInt ("AyudaDireccion",1) == 0)
			ayuda_direccion = false;
		else if (PlayerPrefs.GetInt ("AyudaDireccion",1) == 1)
			ayuda_direccion = true;
		
		// This is applied once at Awake, so changing centro_de_masa at runtime has no effect.
		GetComponent<Rigidbody>().centerOfMass = centro_de_masa;
		
		
		// Keys Marcha_1 to Marcha_6 map to indices 0–5, and an unsaved gear keeps its tuning-table
		// value.
		array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat ("Marcha_1",array_velocidad_maxima_marchas[0]);
		array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat ("Marcha_2",array_velocidad_maxima_marchas[1]);
		array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat ("Marcha_3",array_velocidad_maxima_marchas[2]);
		array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat ("Marcha_4",array_velocidad_maxima_marchas[3]);
		array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat ("Marcha_5",array_velocidad_maxima_marchas[4]);
		array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat ("Marcha_6",array_velocidad_maxima_marchas[5]);
		
		
		// The order is FR, FL, RR, RL. Nothing depends on the index beyond the four explicit
		// suspension writes.
		array_wheel_colliders = new WheelCollider[4];
		array_wheel_colliders[0] = wheel_collider_delantero_derecho;
		array_wheel_colliders[1] = wheel_collider_delantero_izquierdo;
		array_wheel_colliders[2] = wheel_collider_trasero_derecho;
		array_wheel_colliders[3] = wheel_collider_trasero_izquierdo;
		
		// This must come after the array is filled, because it walks array_wheel_colliders.
		ParametrosInicialesWheelColliders ();
	}
	
	public virtual void RestaurarParametrosIniciales () {
		// These go through the setters, so the defaults also overwrite the saved PlayerPrefs. They
		// use the same formulas as the Awake defaults.
		SetSensibilidadControles ((max_sensibilidad_controles + min_sensibilidad_controles) / 2);
		SetInputFrenos ((max_input_frenos+min_input_frenos)/2);
		SetAyudaDireccion (true);
	}

	public virtual void ParametrosInicialesWheelColliders () 
	{
		int i = 0;
	
		while (i < array_wheel_colliders.Length)
		{
			// WheelFrictionCurve is a struct, so it is copied, edited, and assigned back; editing
			// the property in place would have no effect.
			WheelFrictionCurve friccion_frontal = array_wheel_colliders[i].forwardFriction;
			friccion_frontal.extremumSlip = curva_de_friccion.forward_friction_extremum_slip; 				// Deslizamiento al que se produce la fuerza máxima (suele ser el 20% bajo)
			friccion_frontal.extremumValue = curva_de_friccion.forward_friction_extremum_value; 			// Fuerza máxima
			friccion_frontal.asymptoteSlip = curva_de_friccion.forward_friction_asymptote_slip;  			// Deslizamiento asintótico (si es mayor que forward_friction_extremum_slip => velocidad_actual - velocidad_deseada)
			friccion_frontal.asymptoteValue = curva_de_friccion.forward_friction_asymptote_value;  			// Fuerza asintótica
			friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor; 				// Llega... factor de amplificación de la fuerza frontal
			array_wheel_colliders[i].forwardFriction = friccion_frontal;
			
			WheelFrictionCurve friccion_lateral = array_wheel_colliders[i].sidewaysFriction;
			friccion_lateral.extremumSlip = curva_de_friccion.sideways_friction_extremum_slip;				// Deslizamiento al que se produce la fuerza máxima (suele ser el 20% bajo)
	   		friccion_lateral.extremumValue = curva_de_friccion.sideways_friction_extremum_value;			// Fuerza máxima
	   		friccion_lateral.asymptoteSlip = curva_de_friccion.sideways_friction_asymptote_slip;  			// Deslizamiento asintótico (si es mayor que forward_friction_extremum_slip => velocidad_actual - velocidad_deseada)
	   		friccion_lateral.asymptoteValue = curva_de_friccion.sideways_friction_asymptote_value;			// Fuerza asintótica
			friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;				// Llega... factor de amplificación de la fuerza lateral
			array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
	   		i++;
		}
		array_wheel_colliders[0].suspensionDistance = altura_suspension;
		array_wheel_colliders[1].suspensionDistance = altura_suspension;
		array_wheel_colliders[2].suspensionDistance = altura_suspension;
		array_wheel_colliders[3].suspensionDistance = altura_suspension;
	}
	
	/// <summary>
	/// Only stiffness changes here; the slip and value points set at start stay as they are.
	/// Drifting overrides the surface choice.
	/// </summary>
	public virtual void EstablecerParametrosWheelColliders (string superficie, bool driftando) {
		int i = 0;
		while (i < array_wheel_colliders.Length)
		{
			WheelFrictionCurve friccion_frontal = array_wheel_colliders[i].forwardFriction;
			WheelFrictionCurve friccion_lateral = array_wheel_colliders[i].sidewaysFriction;
			
			if (driftando)
			{
				friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
				
				friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_drifting;
			}
			else
			{
				// Asphalt and dirt use the base curve, and snow softens only sideways grip.
				if (superficie == "Asfalto" || superficie == "Tierra")
				{
					friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
					
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor;
				}
				
				else if ( superficie == "Nieve")
				{
					friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor;
					
					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_superficies_deslizantes;
				}

				else
				{
					friccion_frontal.stiffness = curva_de_friccion.forward_friction_stiffness_factor * factor_stiffness_friccion_frontal_superficies_deslizantes;

					friccion_lateral.stiffness = curva_de_friccion.sideways_friction_stiffness_factor * factor_stiffness_friccion_lateral_superficies_deslizantes;
				}
			}
			
			array_wheel_colliders[i].forwardFriction = friccion_frontal;
			array_wheel_colliders[i].sidewaysFriction = friccion_lateral;
			i++;
		}
	}
}
