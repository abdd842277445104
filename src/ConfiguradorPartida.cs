/*
 * Spawns the player's car at the start of a race and adjusts its parameters from the selected car,
 * the rain flag and saved upgrades. Awake runs the steps in a fixed order: it loads the prefab for
 * the chosen index, hides the spawn marker after reading it, and instantiates the car at the
 * marker's pose. It then fetches the car's ParametrosCoche so the rain penalty and the upgrade
 * bonuses can be applied. Because this happens in Awake, the car exists before the Start methods
 * that look up the "Player" tag.
 */
using UnityEngine;

public class ConfiguradorPartida : MonoBehaviour {
	
	
	private GameObject puntos_instanciar_coche ;
	private GameObject prefab_coche_player ;
	
	private GameObject player ;
	private ControlCochePlayer script_control_coche_player ;
	private ParametrosCoche script_parametros_coche ;
	
	void Awake()
	{
		EstablecerCoche();
	
		puntos_instanciar_coche = GameObject.Find("PuntoInstanciarPlayer") ;
		puntos_instanciar_coche.SetActive(false) ;
		
		player = (GameObject)Instantiate(prefab_coche_player,puntos_instanciar_coche.transform.position,puntos_instanciar_coche.transform.rotation) ;
		
		script_parametros_coche = player.GetComponent(typeof(ParametrosCoche)) as ParametrosCoche ;
		
		AjustarParametrosLluviaPlayer() ;
		
		EstablecerConfiguracionMonoplazaPlayer() ;
		
	
	}
	
	public void EstablecerConfiguracionMonoplazaPlayer()
	{
		
		// Torque gains 2.5 per engine upgrade and 2.5 per aerodynamics upgrade, added to whatever
		// value the rain step left. Example: 2 engine upgrades and 1 aerodynamics upgrade add 7.5.
		script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque() + PlayerPrefs.GetInt("MejorasEngine",0) * 2.5f + PlayerPrefs.GetInt("MejorasAerodinamica",0) * 2.5f) ;
	
		script_parametros_coche.SetResistenciaImpactos(PlayerPrefs.GetInt("MejorasResistenciaImpactos",0)) ;
		
		script_parametros_coche.SetResistenciaNeumaticos(PlayerPrefs.GetInt("MejorasResistenciaNeumaticos",0)) ;

	}
	
	public void AjustarParametrosLluviaPlayer()
	{
		if(VariablesGlobales.lluvia_activa)
		script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque()-15) ;
		
		
	}
	
	
	public void EstablecerCoche()
	{
		// Only indices 0 to 7 load a prefab; any other value leaves it null.
		if(VariablesGlobales.coche_seleccionado == 0)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_0",typeof(GameObject))as GameObject ;
			
		}
		else if(VariablesGlobales.coche_seleccionado == 1)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_1",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 2)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_2",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 3)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_3",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 4)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_4",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 5)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_5",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 6)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_6",typeof(GameObject))as GameObject ;
		}
		else if(VariablesGlobales.coche_seleccionado == 7)
		{
			prefab_coche_player = Resources.Load("Coches_Player/Coche_Rally_7",typeof(GameObject))as GameObject ;
		}
		
		
	}
}
