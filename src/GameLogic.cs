/*
 * Runs one timed race. Once the start is allowed, a countdown begins whose length comes from the
 * distance the player must drive, and the race ends when it runs out or when the global checkpoint
 * counter reaches 3. Awake gathers components from the same object and the camera, and resets the
 * shared counter and music flag. Start counts the race in PlayerPrefs and finds the player and
 * checkpoints, which must exist by then. Update polls these conditions each frame; at the end,
 * FinalCarrera detaches camera and controls, shows a message and loads the results scene after 4
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class GameLogic : MonoBehaviour {
	
	private bool final_carrera ;
	
	private	int lap ;
	
	private GUICarrera script_informacion_gui_carrera ;
	private CronometroScript script_cronometro ;
	private GestionarSalida script_gestionar_salida ;
	private EfectosCoche script_efectos_coche ;
	private CamaraCarSmooth script_camara_exterior ;
	private ControlCochePlayer script_control_coche_player ;
	
	private GestionCheckPoints script_gestion_checkpoints ;
	private bool crono_iniciado ;
	private float tiempo_crono ;
	
	private GameObject player ;
	
	 public bool GetFinalCarrera(){ return final_carrera ;}

	
	
	// Use this for initialization
	void Awake () {
		
		script_informacion_gui_carrera = GetComponent(typeof(GUICarrera))  as GUICarrera;
		script_cronometro = GetComponent(typeof(CronometroScript))  as CronometroScript;
		script_gestionar_salida = GetComponent(typeof(GestionarSalida))  as GestionarSalida;
		
		script_camara_exterior = GameObject.Find("CamaraExterior").GetComponent(typeof(CamaraCarSmooth))  as CamaraCarSmooth;
			
		VariablesGlobales.reproducir_musica = false ;
		
			VariablesGlobales.variable_contador_checkpoints = 0 ;
		
	}
	
	void Start(){
		PlayerPrefs.SetInt("CarrerasDisputadas",PlayerPrefs.GetInt("CarrerasDisputadas")+1) ;
		
		player = GameObject.FindGameObjectWithTag("Player");
		script_efectos_coche = player.GetComponent(typeof(EfectosCoche)) as EfectosCoche ;
		script_control_coche_player = player.GetComponent(typeof(ControlCochePlayer)) as ControlCochePlayer ;
		
		script_gestion_checkpoints = GameObject.Find("GestionCheckPoints").GetComponent(typeof(GestionCheckPoints)) as GestionCheckPoints ;
		
		tiempo_crono = CalcularTiempoCrono() ;
		
		
	}
		
	// Update is called once per frame
	void Update () {
		
		if(script_gestionar_salida.GetSalidaPermitida() && !crono_iniciado)
		{
			crono_iniciado = true ;
			script_informacion_gui_carrera.hud_crono.gameObject.SetActive(true) ;
			script_cronometro.IniciarCronometroRegresivo(tiempo_crono)  ;
		}
		
		if(script_gestionar_salida.GetSalidaPermitida()  && final_carrera == false)
				script_cronometro.CronometroRegresivo()  ;
		
		// FinalCarrera sets final_carrera before its first yield, so this check and the checkpoint
		// check below start it at most once.
		if(script_cronometro.TiempoCronoNumerico() <= 0 && crono_iniciado == true && final_carrera == false )
			StartCoroutine(FinalCarrera(true) );
		
		if(VariablesGlobales.variable_contador_checkpoints == 3 && final_carrera == false )
		StartCoroutine(FinalCarrera(false) );
	}
	
	public IEnumerator FinalCarrera(bool descalificado)	 
	{
		final_carrera = true ;
		
		if(descalificado)
		{
			StartCoroutine(DesacoplarControlVehiculo(true) );
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.descalificado,2) ;
			
			yield return new WaitForSeconds(4) ;
			
			VariablesGlobales.reproducir_musica = true ;
			
			Application.LoadLevel("ESCENA_RESULTADO_CARRERA") ;
			
		}
		else
		{
			StartCoroutine(DesacoplarControlVehiculo(false) );
			script_informacion_gui_carrera.MostrarNuevoMensaje("COMPLETADO",2) ;
			yield return new WaitForSeconds(4) ;
			
			VariablesGlobales.reproducir_musica = true ;
		Application.LoadLevel("ESCENA_RESULTADO_CARRERA") ;
		}
		
		
		
	}
	
	
	public float CalcularTiempoCrono()
	{
		GameObject[] puntos = script_gestion_checkpoints.GetCheckPoints() ;
		
		// Example: 50 units to the first checkpoint, then 100 and 150 between checkpoints, gives
		// 300 units and a 30-second countdown with the divisor of 10. At least three checkpoints
		// are needed.
		float distancia = Vector3.Distance(player.transform.position,puntos[0].transform.position) ;
		
		distancia  += Vector3.Distance(puntos[0].transform.position,puntos[1].transform.position) ;
		
		distancia  += Vector3.Distance(puntos[1].transform.position,puntos[2].transform.position) ;
		
		return distancia/10 ;
		
	}
	
	
	/// <summary>
	/// Both branches wait half a second and release the camera target. Only a completed race also
	/// disables player control and raises drag to 4 so the car slows to a stop.
	/// </summary>
	public IEnumerator DesacoplarControlVehiculo(bool des)
	{
	
			if(des)
		{
			yield return new WaitForSeconds(0.5f) ;
			script_camara_exterior.SetTarget(null) ;
		}
		else
		{
			yield return new WaitForSeconds(0.5f) ;
			script_camara_exterior.SetTarget(null) ;
			script_control_coche_player.enabled = false ;
			player.rigidbody.drag = 4 ;
			
		}
	}
}
