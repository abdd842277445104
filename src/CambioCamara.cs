/*
 * Cycles an external chase camera through three preset views when a touch begins on an on-screen
 * button, and briefly mutes all audio on each switch. Update only raises a flag from touch input
 * and then consumes it, so at most one switch happens per frame even if several touches land on
 * the button. The views are set through the CamaraCarSmooth component on the object found in
 * Awake, and Start reads that component.
 */
using UnityEngine;
using System.Collections;

public class CambioCamara : MonoBehaviour {
	
	
	public GUITexture boton_cambio_camara ;
	
	private bool boton_cambio_camara_pulsado ;
	
	/// <summary>
	/// Current view index, kept in 0..2 by the wrap in CambiarSiguienteVistaCamara.
	/// </summary>
	private int estado_camara ;
	
	private CamaraCarSmooth script_camara_exterior;
	
	private GameObject camara_exterior ;
	
	public int GetEstadoCamara()
	{ return estado_camara ; }
	
	void Awake(){
		camara_exterior = GameObject.Find("CamaraExterior") ;
	}
	
	// Use this for initialization
	void Start () {
		
		camara_exterior.SetActive(true) ;
		
		script_camara_exterior = camara_exterior.GetComponent(typeof(CamaraCarSmooth)) as CamaraCarSmooth ;
		
		estado_camara = 0 ;
		script_camara_exterior.SetAltura(1) ;
		script_camara_exterior.SetDistancia(6) ;
		camara_exterior.SetActive(true) ;
		
			}
	
	// Update is called once per frame
	void Update () {
		
		
		for (int i=0 ; i < Input.touchCount ; i++)
		{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
						if (boton_cambio_camara.HitTest(Input.GetTouch(i).position) && boton_cambio_camara.gameObject.activeSelf)
						boton_cambio_camara_pulsado = true ;
					}
		}
		
			if (boton_cambio_camara_pulsado == true)
			{
				boton_cambio_camara_pulsado = false ;
				CambiarSiguienteVistaCamara() ;
			}
	}
	
		public void CambiarSiguienteVistaCamara(){
			StartCoroutine( DesactivarActivarAudioJuego()) ;
		estado_camara ++ ;
		
		// Example: from view 2 the increment gives 3, which wraps back to 0, the nearest and
		// lowest view.
		if(estado_camara > 2) estado_camara = 0 ;
		
		if (estado_camara == 0)
		{
			script_camara_exterior.SetAltura(1.2f) ;
			script_camara_exterior.SetDistancia(6) ;
			camara_exterior.SetActive(true) ;
		}
		else if (estado_camara == 1)
		{
			script_camara_exterior.SetAltura(1.4f) ;
			script_camara_exterior.SetDistancia(7) ;
			camara_exterior.SetActive(true) ;
		}
		else if (estado_camara == 2)
		{
			script_camara_exterior.SetAltura(1.6f) ;
			script_camara_exterior.SetDistancia(8) ;
			camara_exterior.SetActive(true) ;
			
		}
		
	}
	public IEnumerator DesactivarActivarAudioJuego()
	{
		AudioListener.volume = 0 ;
		yield return new WaitForSeconds(0.3f) ;
		AudioListener.volume = 1 ;
	}
}
