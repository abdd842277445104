/*
 * Sets fog, ambient light, skybox and the intensity of the light on object "Luz_1" once at scene
 * start, choosing the rain or clear-weather preset from the global rain flag. Both presets turn
 * fog on and shadows off. Rain uses exponential fog and enables the rain particle object if one is
 * assigned. Clear weather uses linear fog from 500 to 1500 units and the first sunny skybox.
 */
using UnityEngine;

public class ConfiguracionRenderSetting : MonoBehaviour {
	
	public Color iluminacion_color_despejado ;
	public Color color_niebla_despejado ;
	
	public float intensidad_luz_despejado ;
	
	public Color iluminacion_color_lluvia ;
	public Color color_niebla_lluvia ;
	
	public float intensidad_luz_lluvia ;
	
	public GameObject particulas_lluvia ;
	public Material skybox_lluvia ;
	public Material[] array_skybox_soleado ;
	
	private Light luz ;
	
	// Use this for initialization
	void Start () {
	
		luz = GameObject.Find("Luz_1").GetComponent(typeof(Light)) as Light ;
		
		
		if(VariablesGlobales.lluvia_activa)
		{
			RenderSettings.fogMode = FogMode.Exponential ;
		RenderSettings.fogStartDistance = 20 ;
		RenderSettings.fogEndDistance = 100 ;
		RenderSettings.fogDensity = 0.003f ;
		RenderSettings.fogColor = color_niebla_lluvia ;
		RenderSettings.fog = true ;
		RenderSettings.ambientLight = iluminacion_color_lluvia ;
		
		RenderSettings.skybox = skybox_lluvia ;
		
		luz.intensity = intensidad_luz_lluvia ;
		
		luz.shadows = LightShadows.None ;
		
		if(particulas_lluvia)
			particulas_lluvia.SetActive(true) ;
			
		}
		else
		{
			RenderSettings.fogMode = FogMode.Linear ;
		RenderSettings.fogStartDistance = 500 ;
		RenderSettings.fogEndDistance = 1500 ;
		RenderSettings.fogDensity = 0.000001f ;
		RenderSettings.fogColor = color_niebla_despejado ;
		RenderSettings.fog = true ;
		RenderSettings.ambientLight = iluminacion_color_despejado ;
		
		CambiarSkyBoxSoleado();
		
		luz.intensity = intensidad_luz_despejado ;
		
		luz.shadows = LightShadows.None ;
			
		}
		
		
		

	}
	
	public void CambiarSkyBoxSoleado()
	{
	
		// The array needs at least one element, and only index 0 is used.
		RenderSettings.skybox = array_skybox_soleado[0] ;
	}
	
}
