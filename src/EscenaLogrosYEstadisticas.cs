using UnityEngine;
using System.Collections;

/// <summary>
/// Shows race statistics from PlayerPrefs, along with a back button.
/// </summary>
[System.Serializable]
public class EscenaLogrosYEstadisticas : MonoBehaviour
{
//	//GUITEXTURES DE LOS BOTONES
	public GUITexture boton_atras;
	public GUIText guitext_boton_atras;
	
	private bool boton_atras_pulsado = false;
	
//	//GUTEXTOS
	public GUIText guitext_carreras_disputadas;
	public GUIText guitext_carreras_con_tres_estrellas_conseguidas;
	public GUIText guitext_carreras_con_dos_estrellas_conseguidas;
	public GUIText guitext_carreras_con_una_estrellas_conseguidas;
	public GUIText guitext_carreras_con_cero_estrellas_conseguidas;
	public GUIText guitext_total_estrellas;
	public GUIText guitext_categoria_piloto;

	public GUIText guitext_datos_carreras_disputadas;
	public GUIText guitext_datos_carreras_con_tres_estrellas_conseguidas;
	public GUIText guitext_datos_carreras_con_dos_estrellas_conseguidas;
	public GUIText guitext_datos_carreras_con_una_estrellas_conseguidas;
	public GUIText guitext_datos_carreras_con_cero_estrellas_conseguidas;
	public GUIText guitext_datos_total_estrellas;
	public GUIText guitext_datos_categoria_piloto;
	
	public GUIText info;
	
	//AUDIO PARA EFECTOS DE BOTONES
	private AudioSource efecto_sonido_boton;
	private bool cargando_escena = false;
	private Vector2 input_position;
	private int total_estrellas=0;
	
	// Use this for initialization
	public virtual void Awake()
	{
//		//ASIGNAMOS LOS AUDIOSOURCE DE LOS BOTONES
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	public virtual void Start()
	{
		//EJECUTA LAS ORDENES PARA AJUSTAR LOS ELEMENTOS DE INTERFACE
		this.AjustarGUI();
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// A button fires only on release: touches that begin on it set a flag, and the action runs
		// once no finger is on the screen.
		//BUCLE PARA COMPROBAR QUE BOTONES ESTAN AHORA PULSADOS
		for (int dedo_pulsado = 0; dedo_pulsado < Input.touchCount; dedo_pulsado++) {
			//OBTENER LA POSICION DEL PRIMER TOUCH
			if (Input.GetTouch(dedo_pulsado).phase == TouchPhase.Began) {
				input_position = Input.GetTouch(dedo_pulsado).position;
				//SI EL TOUCH SE HA EJECUTADO EN EL AREA DEL BOTONES, ACTIVA LA BANDERA
				if (boton_atras.HitTest(input_position)) {
					boton_atras_pulsado = true;
				}           
			}
		}
		
		// esto es para cuando no haya ningún dedo en la pantalla
		//REINICIAR FINALMENTE LAS BANDERAS
		if (Input.touchCount == 0 && boton_atras_pulsado == true) {
			// The flag is never cleared here; repeated calls are ignored by the cargando_escena
			// guard.
			StartCoroutine(this.CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		}
	}
	
	public virtual void AjustarGUI()
	{
		//AJUSTAR TEXTOS A IDIOMAS MEDIANTE CLASE TEXTOJUEGO
		guitext_carreras_disputadas.text = TextoJuego.carreras_disputadas + ":";
		guitext_carreras_con_tres_estrellas_conseguidas.text = TextoJuego.carreras_con_tres_estrellas_conseguidas + ":";
		guitext_carreras_con_dos_estrellas_conseguidas.text = TextoJuego.carreras_con_dos_estrellas_conseguidas + ":";
		guitext_carreras_con_una_estrellas_conseguidas.text = TextoJuego.carreras_con_una_estrellas_conseguidas + ":";
		guitext_carreras_con_cero_estrellas_conseguidas.text = TextoJuego.carreras_con_cero_estrellas_conseguidas + ":";
		guitext_total_estrellas.text = TextoJuego.estrellas_totales_conseguidas + ":";
		guitext_categoria_piloto.text = TextoJuego.categoria_piloto + ":";
		
		guitext_datos_carreras_disputadas.text = PlayerPrefs.GetInt("CarrerasDisputadas").ToString();
		guitext_datos_carreras_con_tres_estrellas_conseguidas.text = PlayerPrefs.GetInt("CarrerasTresEstrellas").ToString();
		guitext_datos_carreras_con_dos_estrellas_conseguidas.text = PlayerPrefs.GetInt("CarrerasDosEstrellas").ToString();
		guitext_datos_carreras_con_una_estrellas_conseguidas.text = PlayerPrefs.GetInt("CarrerasUnaEstrellas").ToString();
		guitext_datos_carreras_con_cero_estrellas_conseguidas.text = PlayerPrefs.GetInt("CarrerasCeroEstrellas").ToString();

		// Total stars count 3, 2 and 1 for each race; zero-star races add nothing.
		total_estrellas = (PlayerPrefs.GetInt("CarrerasTresEstrellas") * 3) + (PlayerPrefs.GetInt("CarrerasDosEstrellas") * 2) + PlayerPrefs.GetInt("CarrerasUnaEstrellas");
		
		guitext_datos_total_estrellas.text = total_estrellas.ToString();
		// Returns "---" when no races have been played, avoiding a division by zero.
		if(PlayerPrefs.GetInt("CarrerasDisputadas")>0){
			if(total_estrellas>0){
				// Example: 12 stars over 5 races gives 12*3.33/5 = 7.99, so it shows "7.99/10";
				// 3.33 scales three stars a race to about 10.
				guitext_datos_categoria_piloto.text = (System.Math.Round((total_estrellas * 3.33f) / PlayerPrefs.GetInt("CarrerasDisputadas"),2)).ToString()+"/10";
			}else{
				guitext_datos_categoria_piloto.text = "0/10";
			}			
		}else{
				guitext_datos_categoria_piloto.text = "---";
			}	
		info.text = TextoJuego.categoria_piloto + ": (" + TextoJuego.estrellas_totales_conseguidas + " * 3.33/" + TextoJuego.carreras_disputadas + ")";

		guitext_boton_atras.text = TextoJuego.boton_atras;
	}
	
	//FUNCION PARA CARGAR LA ESCENA Y GENERAR EL SONIDO DE CLICK ANTES
	public virtual IEnumerator CargarEscena(string escena)
	{
		// This guard stops the scene from loading twice while the click sound is still playing.
		if (!cargando_escena) {
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1.0f);
			// Waits for the click sound to finish before the scene changes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
