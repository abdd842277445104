/*
 * Shows the race result: it turns the global checkpoint count into zero to three stars and an
 * experience award, and adds one to a PlayerPrefs tally kept for each star count. Start sets the
 * award first, then adds it to the stored "EXP" total, then fills the labels, because the total
 * and the labels depend on the award. A touch that begins on the continue button and then lifts
 * plays the button sound and loads the intermediate scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class EscenaResultadoCarrera : MonoBehaviour
{
	public GUITexture boton_continuar;
	public GUIText guitext_boton_continuar;
	private bool boton_continuar_pulsado;

	public GUIText guitext_texto_experiencia_conseguida;
	public GUIText guitext_texto_experiencia_total;
	public GUIText guitext_valor_experiencia_conseguida;
	public GUIText guitext_valor_experiencia_total;

	public GUITexture guitexture_estrella_1;
	public GUITexture guitexture_estrella_2;
	public GUITexture guitexture_estrella_3;
	public Texture2D textura_estrella;
	public Texture2D textura_hueco_estrella;

	private int experiencia_total;
	private int experiencia_conseguida;

	private AudioSource efecto_sonido_boton;
	private bool cargando_escena;

	private Vector2 input_position;

	public virtual void Awake()
	{
		// CargarEscena plays its sound through this AudioSource from the same object.
		this.efecto_sonido_boton = (AudioSource)this.GetComponent(typeof(AudioSource));
	}

	public virtual void Start()
	{
		this.EstablecerExperienciaConseguida();
		this.EstablecerExperienciaTotal();
		this.AjustarGUI();
	}

	public virtual void Update()
	{
		{
			for ( int i = 0; i < Input.touchCount; i++ )
			{
				if ( Input.GetTouch(i).phase == TouchPhase.Began )
				{
					this.input_position = Input.GetTouch(i).position;
					if ( this.boton_continuar.HitTest(this.input_position) )
					{
						this.boton_continuar_pulsado = true;
					}
				}
			}
		}
		// The flag is never cleared, so a coroutine starts on every later frame, but
		// cargando_escena makes all but the first end at once.
		if ( Input.touchCount == 0 && this.boton_continuar_pulsado == true )
		{
			this.StartCoroutine(this.CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL"));
		}
	}

	public virtual void EstablecerExperienciaConseguida()
	{
		// Checkpoints map to stars and experience as 0 to 0, 1 to 100, 2 to 500 and 3 to 3000; any
		// other count sets no stars, leaves the award at 0 and changes no tally.
		if ( VariablesGlobales.variable_contador_checkpoints == 0 )
		{
			this.EstablecerEstrellas(0);
			this.experiencia_conseguida = 0;
			// GetInt with no default gives 0 for a missing key, so the first such race stores 1.
			PlayerPrefs.SetInt("CarrerasCeroEstrellas", PlayerPrefs.GetInt("CarrerasCeroEstrellas") + 1);
		}
		else
		{
			if ( VariablesGlobales.variable_contador_checkpoints == 1 )
			{
				this.EstablecerEstrellas(1);
				this.experiencia_conseguida = 100;
				PlayerPrefs.SetInt("CarrerasUnaEstrellas", PlayerPrefs.GetInt("CarrerasUnaEstrellas") + 1);
			}
			else
			{
				if ( VariablesGlobales.variable_contador_checkpoints == 2 )
				{
					this.EstablecerEstrellas(2);
					this.experiencia_conseguida = 500;
					PlayerPrefs.SetInt("CarrerasDosEstrellas", PlayerPrefs.GetInt("CarrerasDosEstrellas") + 1);
				}
				else
				{
					if ( VariablesGlobales.variable_contador_checkpoints == 3 )
					{
						this.EstablecerEstrellas(3);
						this.experiencia_conseguida = 3000;
						PlayerPrefs.SetInt("CarrerasTresEstrellas", PlayerPrefs.GetInt("CarrerasTresEstrellas") + 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// The first n slots get the filled star and the rest get the empty slot; an n outside 0 to 3
	/// changes no texture.
	/// </summary>
	public virtual void EstablecerEstrellas(int n)
	{
		if ( n == 0 )
		{
			this.guitexture_estrella_1.texture = this.textura_hueco_estrella;
			this.guitexture_estrella_2.texture = this.textura_hueco_estrella;
			this.guitexture_estrella_3.texture = this.textura_hueco_estrella;
		}
		else
		{
			if ( n == 1 )
			{
				this.guitexture_estrella_1.texture = this.textura_estrella;
				this.guitexture_estrella_2.texture = this.textura_hueco_estrella;
				this.guitexture_estrella_3.texture = this.textura_hueco_estrella;
			}
			else
			{
				if ( n == 2 )
				{
					this.guitexture_estrella_1.texture = this.textura_estrella;
					this.guitexture_estrella_2.texture = this.textura_estrella;
					this.guitexture_estrella_3.texture = this.textura_hueco_estrella;
				}
				else
				{
					if ( n == 3 )
					{
						this.guitexture_estrella_1.texture = this.textura_estrella;
						this.guitexture_estrella_2.texture = this.textura_estrella;
						this.guitexture_estrella_3.texture = this.textura_estrella;
					}
				}
			}
		}
	}

	public virtual void EstablecerExperienciaTotal()
	{
		// Read, add and write back, then read again for display: a stored 1200 plus an award of
		// 500 gives 1700. Each start of this scene adds the award once.
		PlayerPrefs.SetInt("EXP", PlayerPrefs.GetInt("EXP", 0) + this.experiencia_conseguida);
		this.experiencia_total = PlayerPrefs.GetInt("EXP", 0);
	}

	public virtual void AjustarGUI()
	{
		this.guitext_texto_experiencia_conseguida.text = TextoJuego.experiencia_ganada;
		this.guitext_texto_experiencia_total.text = TextoJuego.experiencia_total;
		this.guitext_valor_experiencia_conseguida.text = this.experiencia_conseguida.ToString();
		this.guitext_valor_experiencia_total.text = this.experiencia_total.ToString();
		this.guitext_boton_continuar.text = TextoJuego.boton_continuar;
	}

	/// <summary>
	/// Guarded by cargando_escena so the scene loads only once; the wait lasts as long as the
	/// button clip so the sound can finish.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if ( !this.cargando_escena )
		{
			this.cargando_escena = true;
			this.efecto_sonido_boton.PlayOneShot(this.efecto_sonido_boton.clip, 1f);
			yield return new WaitForSeconds(this.efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
			yield break;
		}
	}
}
