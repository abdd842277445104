/*
 * Drives a car's surface-dependent visual and audio effects and feeds the detected surface back
 * into wheel friction. Each physics step, FixedUpdate stores the rigidbody speed.
 * ComprobarContactoSuperficie then decides whether all four wheels touch the ground,
 * EfectosSuperficies classifies the surface from the front wheels' collider tags and passes it to
 * ParametrosCoche and StatusCoche, and EfectosParticulasDerrape toggles the skid particles, the
 * asphalt trail and the looping skid sound. Update reads those same fields, plus sobre_agua set
 * from outside, to choose which pair of wheel trail particle systems emits. FuegoEscape shows
 * exhaust flames briefly through a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfectosCoche : MonoBehaviour 
{
	private WheelCollider rueda_delantera_izquierda;
	private WheelCollider rueda_delantera_derecha;
	private WheelCollider rueda_trasera_izquierda;
	private WheelCollider rueda_trasera_derecha;
	
	/// <summary>
	/// Filled by GetGroundHit during the physics step. Only the rear pair is read afterwards, for
	/// its sidewaysSlip in EfectosParticulasDerrape.
	/// </summary>
	private WheelHit ground_hit_rueda_delantera_izquierda;
	private WheelHit ground_hit_rueda_delantera_derecha;
	private WheelHit ground_hit_rueda_trasera_izquierda;
	private WheelHit ground_hit_rueda_trasera_derecha;
	
	/// <summary>
	/// Created in Awake rather than assigned, and then toggled only through mute and volume so the
	/// looping clip keeps running.
	/// </summary>
	private AudioSource sound_derrape;
	public AudioClip clip_derrape;
	private AudioSource sonido_motor;
	
	/// <summary>
	/// Cached from the matching objeto_estela_* GameObjects in Awake. Each surface uses a _0/_1
	/// pair that is always switched together, with _1 copying the start speed of _0.
	/// </summary>
	private ParticleSystem estela_ruedas_tierra_0;
	private ParticleSystem estela_ruedas_tierra_1;
	private ParticleSystem estela_ruedas_nieve_0;
	private ParticleSystem estela_ruedas_nieve_1;
	private ParticleSystem estela_ruedas_agua_0;
	private ParticleSystem estela_ruedas_agua_1;

	public GameObject objeto_estela_ruedas_tierra_0;
	public GameObject objeto_estela_ruedas_tierra_1;
	public GameObject objeto_estela_ruedas_nieve_0;
	public GameObject objeto_estela_ruedas_nieve_1;
	public GameObject objeto_estela_ruedas_agua_0;
	public GameObject objeto_estela_ruedas_agua_1;
	
	/// <summary>
	/// These skid objects are switched with SetActive, unlike the trails above, which are switched
	/// through particle emission.
	/// </summary>
	public GameObject objeto_particulas_derrape_tierra_0;
	public GameObject objeto_particulas_derrape_tierra_1;
	public GameObject objeto_particulas_derrape_asfalto_0;
	public GameObject objeto_particulas_derrape_asfalto_1;
	public GameObject objeto_particulas_derrape_nieve_0;
	public GameObject objeto_particulas_derrape_nieve_1;
	public GameObject trail_derrape_asfalto;
	
	private string superficie; 					// Tierra || Asfalto || BaseTierra || BaseNieve || Nieve
	private bool derrapando; 						// El coche está derrapando?
	private bool driftando; 						// El coche está en drifting?
	private bool sobre_suelo; 					// Las ruedas estan todas sobre suelo?
	private bool sobre_agua;						// Estamos sobre agua?
	
	/// <summary>
	/// Written in FixedUpdate and read in Update, so the trails use the speed from the latest
	/// physics step.
	/// </summary>
	private float velocidad_rigidbody;
	private bool aplicamos_fuerza_auxiliar; 	// Hemos aplicado la fuerza auxiliar para reorientar el rigidbody?
	
	// Referencias a los otros scripts
	private StatusCoche script_status_coche;
	private ParametrosCoche script_parametros_coche;
	private ControlCochePlayer script_control_coche_player;
	private GestionarSalida script_gestionar_salida;
	
	private RPM script_rpm;
	
	public GameObject fuego_escape; // Las llamaradas del escape
	
	private bool centro_masa_definido;
	
	
	
	
	
	
	
	
	/// <summary>
	/// These are the only writers of sobre_agua and driftando in this class; both stay false until
	/// another script calls them.
	/// </summary>
	public virtual void SetSobreAgua (bool b) { sobre_agua = b; }
	public virtual void SetDriftando (bool b) { driftando = b; }
	
	public virtual void Awake () 
	{
		// Playback starts muted and looping here, so EfectosParticulasDerrape can make the skid
		// sound audible just by unmuting, without restarting the clip.
		sound_derrape = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
		sound_derrape.mute = true;
		sound_derrape.pitch = 0.5f;
		sound_derrape.rolloffMode = AudioRolloffMode.Custom;
		sound_derrape.volume = 0.6f;
		sound_derrape.clip = clip_derrape;
		sound_derrape.loop = true;
		sound_derrape.Play ();
		
		script_status_coche = GetComponent (typeof(StatusCoche)) as StatusCoche;
		script_parametros_coche = GetComponent (typeof(ParametrosCoche)) as ParametrosCoche;
		script_control_coche_player = GetComponent (typeof(ControlCochePlayer)) as ControlCochePlayer;
		// GameObject.Find returns null when no object is named GameLogic, so this GetComponent
		// call needs that object in the scene.
		script_gestionar_salida = GameObject.Find ("GameLogic").GetComponent (typeof(GestionarSalida)) as GestionarSalida;
		
		script_rpm = GetComponent (typeof(RPM)) as RPM;
		
		estela_ruedas_tierra_0 = objeto_estela_ruedas_tierra_0.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
		estela_ruedas_tierra_1 = objeto_estela_ruedas_tierra_1.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
	
		estela_ruedas_nieve_0 = objeto_estela_ruedas_nieve_0.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
		estela_ruedas_nieve_1 = objeto_estela_ruedas_nieve_1.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
		
		estela_ruedas_agua_0 = objeto_estela_ruedas_agua_0.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
		estela_ruedas_agua_1 = objeto_estela_ruedas_agua_1.GetComponent (typeof(ParticleSystem)) as ParticleSystem;
	}

	public virtual void Start () 
	{
		// Every method below dereferences these wheel colliders, so they must be assigned on
		// ParametrosCoche.
		rueda_delantera_derecha = script_parametros_coche.GetWheelColliderDelanteroDerecho ();
		rueda_delantera_izquierda = script_parametros_coche.GetWheelColliderDelanteroIzquierdo ();
		rueda_trasera_derecha = script_parametros_coche.GetWheelColliderTraseroDerecho ();
		rueda_trasera_izquierda = script_parametros_coche.GetWheelColliderTraseroIzquierdo ();	
	}
	
	public virtual void FixedUpdate () 
	{
		// Speed in world units per second; the threshold of 5 in Update is compared against this
		// value.
		velocidad_rigidbody = GetComponent<Rigidbody>().velocity.magnitude;
		
		// Order matters: contact and surface are resolved before the skid effects read
		// sobre_suelo, superficie and the rear WheelHit data.
		ComprobarContactoSuperficie ();
		
		EfectosSuperficies ();
		
		EfectosParticulasDerrape ();
	}

	public virtual void Update () 
	{
		// Activamos las estelas según el terreno sobre el que nos encontremos
		if (sobre_suelo == true)
		{
			// Si estamos sobre agua...
			if (sobre_agua == true)
			{
				// Example: at 12 units per second the water trails emit with a particle start
				// speed of 12; at 5 or below they stop.
				if (velocidad_rigidbody > 5)
				{
					estela_ruedas_agua_0.enableEmission = true;
					estela_ruedas_agua_1.enableEmission = true;
					estela_ruedas_agua_0.startSpeed = velocidad_rigidbody;
					estela_ruedas_agua_1.startSpeed = estela_ruedas_agua_0.startSpeed;
				}
				
				else
				{
					estela_ruedas_agua_0.enableEmission = false;
					estela_ruedas_agua_1.enableEmission = false;
				}
			
				// Las estelas de tierra y nieve quedan desactivadas sobre agua
				estela_ruedas_tierra_0.enableEmission = false;
				estela_ruedas_tierra_1.enableEmission = false;
				estela_ruedas_nieve_0.enableEmission = false;
				estela_ruedas_nieve_1.enableEmission = false;
			}
			// Si no estamos sobre agua...
			else
			{
				// El resto de estelas de ruedas quedan desactivadas sobre agua...
				estela_ruedas_agua_0.enableEmission = false;
				estela_ruedas_agua_1.enableEmission = false;
				
				// BaseTierra and BaseNieve share the trails of Tierra and Nieve. Asfalto, or a
				// null superficie before any surface has been seen, falls to the last branch and
				// disables both pairs.
				if (velocidad_rigidbody > 5 && (superficie == "Tierra" || superficie == "BaseTierra"))
				{
					estela_ruedas_tierra_0.enableEmission = true;
					estela_ruedas_tierra_1.enableEmission = true;
					estela_ruedas_tierra_0.startSpeed = velocidad_rigidbody;
					estela_ruedas_tierra_1.startSpeed = estela_ruedas_tierra_0.startSpeed;
					estela_ruedas_nieve_0.enableEmission = false;
					estela_ruedas_nieve_1.enableEmission = false;
				}

				else if (velocidad_rigidbody > 5 && (superficie == "Nieve" || superficie == "BaseNieve"))
				{
					estela_ruedas_nieve_0.enableEmission = true;
					estela_ruedas_nieve_1.enableEmission = true;
					estela_ruedas_nieve_0.startSpeed = velocidad_rigidbody;
					estela_ruedas_nieve_1.startSpeed = estela_ruedas_nieve_0.startSpeed;
					estela_ruedas_tierra_0.enableEmission = false;
					estela_ruedas_tierra_1.enableEmission = false;
				}
				
				else
				{
					estela_ruedas_tierra_0.enableEmission = false;
					estela_ruedas_tierra_1.enableEmission = false;
					
					estela_ruedas_nieve_0.enableEmission = false;
					estela_ruedas_nieve_1.enableEmission = false;
				}
			}
		}
		// Si no estamos sobre suelo, todas las estelas del coche están desactivadas...
		else
		{
			estela_ruedas_tierra_0.enableEmission = false;
			estela_ruedas_tierra_1.enableEmission = false;
			
			estela_ruedas_nieve_0.enableEmission = false;
			estela_ruedas_nieve_1.enableEmission = false;
			
			estela_ruedas_agua_0.enableEmission = false;
			estela_ruedas_agua_1.enableEmission = false;
		}
	}

	public virtual void ComprobarContactoSuperficie () 
	{
		// sobre_suelo ends true only when all four wheels report a hit; both of the first two
		// branches give false when one or more wheels are off the ground. Because of short-circuit
		// evaluation, all four WheelHit fields are refreshed only when every wheel touches. For
		// example, if the rear right wheel misses, the rear left hit keeps its old value, but
		// sobre_suelo is then false, so that value is not read.
		if (!rueda_delantera_derecha.GetGroundHit (out ground_hit_rueda_delantera_derecha) && !rueda_delantera_izquierda.GetGroundHit (out ground_hit_rueda_delantera_izquierda) && !rueda_trasera_derecha.GetGroundHit (out ground_hit_rueda_trasera_derecha) && !rueda_trasera_izquierda.GetGroundHit (out ground_hit_rueda_trasera_izquierda))
			
			sobre_suelo = false;
		
		else if (!rueda_delantera_derecha.GetGroundHit (out ground_hit_rueda_delantera_derecha) || !rueda_delantera_izquierda.GetGroundHit (out ground_hit_rueda_delantera_izquierda) || !rueda_trasera_derecha.GetGroundHit (out ground_hit_rueda_trasera_derecha) || !rueda_trasera_izquierda.GetGroundHit (out ground_hit_rueda_trasera_izquierda))
		
			sobre_suelo = false;
		
		else
			sobre_suelo = true;
	}

	public virtual void EfectosSuperficies () 
	{
		// Runs only when both front wheels touch, regardless of sobre_suelo. superficie changes
		// only when both front tags equal the same one of the five tags; mixed tags such as
		// Asfalto and Tierra keep the previous value.
		if (rueda_delantera_derecha.GetGroundHit (out ground_hit_rueda_delantera_derecha) && rueda_delantera_izquierda.GetGroundHit (out ground_hit_rueda_delantera_izquierda))
		{
			// Si las dos ruedas delanteras estan sobre asfalto o tierra...
			if (ground_hit_rueda_delantera_derecha.collider.tag == "BaseTierra" && ground_hit_rueda_delantera_izquierda.collider.tag == "BaseTierra")
				superficie = "BaseTierra";
			
			else if (ground_hit_rueda_delantera_derecha.collider.tag == "BaseNieve" && ground_hit_rueda_delantera_izquierda.collider.tag == "BaseNieve")
				superficie = "BaseNieve";
			
			else if (ground_hit_rueda_delantera_derecha.collider.tag == "Tierra" && ground_hit_rueda_delantera_izquierda.collider.tag == "Tierra")
				superficie = "Tierra";
			
			else if (ground_hit_rueda_delantera_derecha.collider.tag == "Asfalto" && ground_hit_rueda_delantera_izquierda.collider.tag == "Asfalto")
				superficie = "Asfalto";
				
			else if (ground_hit_rueda_delantera_derecha.collider.tag == "Nieve" && ground_hit_rueda_delantera_izquierda.collider.tag == "Nieve")
				superficie = "Nieve";
				
			// Called every physics step while both front wheels are down, and reapplies friction
			// stiffness to all four wheels. Until a matching pair has been seen, superficie is
			// null, which that method handles like any surface other than Asfalto, Tierra or
			// Nieve. Tyre wear is applied on every such step while superficie is BaseTierra or
			// BaseNieve.
			script_parametros_coche.EstablecerParametrosWheelColliders (superficie,driftando);
			
			// Fuera de pista: desgaste de neumáticos
			if (superficie == "BaseTierra" || superficie == "BaseNieve")
				script_status_coche.ModificarEstadoNeumaticos ();
		}
	}


	public virtual void EfectosParticulasDerrape () 
	{
		// Si estamos sobre suelo...
		if (sobre_suelo == true && sobre_agua == false)
		{
			// Si estamos derrapando o estamos en drifting... Activamos los efectos de derrape 
			if (driftando == true || (Mathf.Abs (ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape () || Mathf.Abs (ground_hit_rueda_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape ()))
			{
				// Skidding means drifting, or either rear wheel's absolute sideways slip reaching
				// the ParametrosCoche threshold; with a threshold of 0.3, a slip of -0.35 counts.
				// On BaseTierra or BaseNieve no surface branch below matches, so the sound plays
				// while the particle objects keep their previous state.
				derrapando = true;

				sound_derrape.mute = false;
				// This is the base volume, kept for Asfalto; the Tierra and Nieve branches lower
				// it to 0.4.
				sound_derrape.volume = 0.6f;
				
				if (superficie == "Asfalto")
				{
					objeto_particulas_derrape_asfalto_0.SetActive (true);
					objeto_particulas_derrape_asfalto_1.SetActive (true);
					objeto_particulas_derrape_tierra_0.SetActive (false);
					objeto_particulas_derrape_tierra_1.SetActive (false);
					objeto_particulas_derrape_nieve_0.SetActive (false);
					objeto_particulas_derrape_nieve_1.SetActive (false);
					
					trail_derrape_asfalto.SetActive (true);
				}
				
				else if (superficie == "Tierra")
				{
					objeto_particulas_derrape_tierra_0.SetActive (true);
					objeto_particulas_derrape_tierra_1.SetActive (true);
					objeto_particulas_derrape_asfalto_0.SetActive (false);
					objeto_particulas_derrape_asfalto_1.SetActive (false);
					objeto_particulas_derrape_nieve_0.SetActive (false);
					objeto_particulas_derrape_nieve_1.SetActive (false);
					
					trail_derrape_asfalto.SetActive (true);
					sound_derrape.volume = 0.4f;
				}
				
				else if (superficie == "Nieve")
				{
					objeto_particulas_derrape_nieve_0.SetActive (true);
					objeto_particulas_derrape_nieve_1.SetActive (true);
					objeto_particulas_derrape_asfalto_0.SetActive (false);
					objeto_particulas_derrape_asfalto_1.SetActive (false);
					objeto_particulas_derrape_tierra_0.SetActive (false);
					objeto_particulas_derrape_tierra_1.SetActive (false);
					
					trail_derrape_asfalto.SetActive (true);
					sound_derrape.volume = 0.4f;
				}
			}

			// Si no estamos derrapando Ni en drifting... Desactivamos los efectos de derrape
			else if (driftando == false && !(Mathf.Abs (ground_hit_rueda_trasera_derecha.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape ()) && !(Mathf.Abs (ground_hit_rueda_trasera_izquierda.sidewaysSlip) >= script_parametros_coche.GetSidewaysSlipMinimoDerrape ()))
			{
				// This condition is the exact negation of the one above, so on dry ground one of
				// the two branches runs every step.
				derrapando = false;

				sound_derrape.mute = true;
				
				objeto_particulas_derrape_tierra_0.SetActive (false);
				objeto_particulas_derrape_tierra_1.SetActive (false);
				objeto_particulas_derrape_asfalto_0.SetActive (false);
				objeto_particulas_derrape_asfalto_1.SetActive (false);
				objeto_particulas_derrape_nieve_0.SetActive (false);
				objeto_particulas_derrape_nieve_1.SetActive (false);
						
				trail_derrape_asfalto.SetActive (false);
			}
		}
		
		// Si no estamos sobre suelo...
		else
		{
			// Also reached on water, even with all wheels down, so no skid effects show there.
			derrapando = false;
			
			sound_derrape.mute = true;
			
			// Desactivamos efectos de partículas de derrape...
			objeto_particulas_derrape_tierra_0.SetActive (false);
			objeto_particulas_derrape_tierra_1.SetActive (false); 
			objeto_particulas_derrape_asfalto_0.SetActive (false);
			objeto_particulas_derrape_asfalto_1.SetActive (false);
			objeto_particulas_derrape_nieve_0.SetActive (false);
			objeto_particulas_derrape_nieve_1.SetActive (false);
			
			trail_derrape_asfalto.SetActive (false);
		}
	}
		
	
	// Fuegos del escape
	public virtual void FuegoEscape (int n) 
	{
		float tiempo_encendido = Random.Range (0.05f,0.2f);
		
		// Only n of 0 or 1 turns the flames on, but any n still schedules the switch-off 0.2
		// seconds later.
		if (n == 0)
			fuego_escape.SetActive (true);
		
		if (n == 1)
			fuego_escape.SetActive (true);
		
		// Each call starts its own coroutine, so an earlier call's coroutine can switch off flames
		// turned on by a later call before their 0.2 seconds pass.
		StartCoroutine (DesactivarFuegoEscape (0.2f));
	}

	public virtual IEnumerator DesactivarFuegoEscape (float t) 
	{
		yield return new WaitForSeconds (t);
		
		fuego_escape.SetActive (false);
	}
}
