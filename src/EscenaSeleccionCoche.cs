/*
 * Runs the car selection screen. Start reads the stored experience, turns rain off, and shows the
 * stat bars and unlock state for car 0. The arrow buttons move contador_coche around
 * array_modelos_coches, wrapping at both ends, and each move refreshes the unlock text, the unlock
 * state, the stat bars and the visible model. Cars after the first need experience thresholds, and
 * the start button works only for an unlocked car: it stores the index in
 * VariablesGlobales.coche_seleccionado and loads the preload scene. Other buttons open
 * achievements or control options, or quit; every action runs when the touches lift.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class EscenaSeleccionCoche : MonoBehaviour
{
	public GUIText guitext_velocidad_maxima;
	public GUIText guitext_caja_cambios;
	public GUIText guitext_potencia;
	public GUIText guitext_peso;

	public GameObject[] array_modelos_coches;
	public GameObject[] array_barras_caracteristicas_coches;

	/// <summary>
	/// Exposed through the three getters that follow.
	/// </summary>
	public Color color_nivel_bajo;
	public Color color_nivel_medio;
	public Color color_nivel_alto;

	private int nivel_velocidad_maxima;
	private int nivel_caja_cambios;
	private int nivel_potencia;
	private int nivel_peso;

	public GUIText texto_experiencia;
	public GUIText texto_desbloqueo;
	/// <summary>
	/// Set by ComprobarCocheDesbloqueado for the current car; it gates the start button in Update.
	/// </summary>
	private bool coche_desbloqueado;
	private int experiencia;

	public GUITexture boton_iniciar_carrera;
	public GUIText guitext_boton_iniciar_carrera;
	public GUITexture boton_flecha_derecha;
	public GUITexture boton_flecha_izquierda;
	public GUITexture boton_logros;
	public GUITexture boton_opciones_control;
	public GUITexture boton_salir;
	public GUIText guitext_boton_salir;
	private bool boton_iniciar_carrera_pulsado;
	private bool boton_flecha_derecha_pulsado;
	private bool boton_flecha_izquierda_pulsado;
	private bool boton_logros_pulsado;
	private bool boton_opciones_control_pulsado;
	private bool boton_salir_pulsado;

	private int dinero;

	/// <summary>
	/// Arrow alpha while pressed (0.2) and at rest (1), set in the constructor.
	/// </summary>
	private float luminosidad_boton_pulsado;
	private float luminosidad_boton;

	private AudioSource efecto_sonido_boton;
	private bool cargando_escena;

	public AudioClip clip_sonido_comprar;
	public AudioClip clip_sonido_boton;

	/// <summary>
	/// Index of the car shown. array_barras_caracteristicas_coches is indexed with it too, so it
	/// needs at least as many entries as array_modelos_coches.
	/// </summary>
	private int contador_coche;

	private Vector2 input_position;

	public EscenaSeleccionCoche()
	{
		this.luminosidad_boton_pulsado = 0.2f;
		this.luminosidad_boton = 1;
	}

	public virtual Color GetColorNivelBajo()
	{
		return this.color_nivel_bajo;
	}

	public virtual Color GetColorNivelMedio()
	{
		return this.color_nivel_medio;
	}

	public virtual Color GetColorNivelAlto()
	{
		return this.color_nivel_alto;
	}

	public virtual void Start()
	{
		this.experiencia = PlayerPrefs.GetInt("EXP", 0);
		VariablesGlobales.lluvia_activa = false;
		this.AjustarGUI();
		this.efecto_sonido_boton = (AudioSource)this.GetComponent(typeof(AudioSource));
		this.texto_experiencia.text = TextoJuego.experiencia + " " + this.experiencia.ToString();
		// Start does not call MostrarModeloCoche, so the model shown first is whatever the scene
		// has active.
		this.EstablecerBarritasNiveles(0);
		this.EstablecerTextoDesbloqueo(0);
		this.ComprobarCocheDesbloqueado(0);
	}

	public virtual void Update()
	{
		{
			for ( int i = 0; i < Input.touchCount; i++ )
			{
				// Touches are ignored once a scene load has begun.
				if ( Input.GetTouch(i).phase == TouchPhase.Began && !this.cargando_escena )
				{
					this.input_position = Input.GetTouch(i).position;
					// On a locked car a touch on the start button is not taken here; it goes on to
					// the other button tests.
					if ( this.boton_iniciar_carrera.HitTest(this.input_position) && this.coche_desbloqueado )
					{
						this.boton_iniciar_carrera_pulsado = true;
					}
					else
					{
						if ( this.boton_flecha_derecha.HitTest(this.input_position) )
						{
							this.boton_flecha_derecha_pulsado = true;
							// The arrow dims to alpha 0.2 while held and is restored on release.
							Color color = this.boton_flecha_derecha.color;
							color.a = this.luminosidad_boton_pulsado;
							this.boton_flecha_derecha.color = color;
						}
						else
						{
							if ( this.boton_flecha_izquierda.HitTest(this.input_position) )
							{
								this.boton_flecha_izquierda_pulsado = true;
								Color color = this.boton_flecha_izquierda.color;
								color.a = this.luminosidad_boton_pulsado;
								this.boton_flecha_izquierda.color = color;
							}
							else
							{
								if ( this.boton_logros.HitTest(this.input_position) )
								{
									this.boton_logros_pulsado = true;
								}
								else
								{
									if ( this.boton_opciones_control.HitTest(this.input_position) )
									{
										this.boton_opciones_control_pulsado = true;
									}
									else
									{
										// Exit reacts only while its object is active.
										if ( this.boton_salir.HitTest(this.input_position) && this.boton_salir.gameObject.activeSelf )
										{
											this.boton_salir_pulsado = true;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Only one action runs per release, checked in order: start, right, left, achievements,
		// controls, exit.
		if ( Input.touchCount == 0 )
		{
			if ( this.boton_iniciar_carrera_pulsado == true )
			{
				this.boton_iniciar_carrera_pulsado = false;
				VariablesGlobales.coche_seleccionado = this.contador_coche;
				this.StartCoroutine(this.CargarEscena("ESCENA_PRECARGA"));
			}
			else
			{
				if ( this.boton_flecha_derecha_pulsado == true )
				{
					this.boton_flecha_derecha_pulsado = false;
					Color color = this.boton_flecha_derecha.color;
					color.a = this.luminosidad_boton;
					this.boton_flecha_derecha.color = color;
					this.efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton, 1f);
					// With six models, moving right from index 5 wraps to 0.
					if ( this.contador_coche == this.array_modelos_coches.Length - 1 )
					{
						this.contador_coche = 0;
					}
					else
					{
						this.contador_coche += 1;
					}
					// Text is set before the check because ComprobarCocheDesbloqueado clears it
					// for an unlocked car. With 60000 experience, car 1 first gets "50000 EXP
					// UNLOCK" and then loses it.
					this.EstablecerTextoDesbloqueo(this.contador_coche);
					this.ComprobarCocheDesbloqueado(this.contador_coche);
					this.EstablecerBarritasNiveles(this.contador_coche);
					this.MostrarModeloCoche(this.contador_coche);
				}
				else
				{
					if ( this.boton_flecha_izquierda_pulsado == true )
					{
						this.boton_flecha_izquierda_pulsado = false;
						Color color = this.boton_flecha_izquierda.color;
						color.a = this.luminosidad_boton;
						this.boton_flecha_izquierda.color = color;
						this.efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton, 1f);
						// Moving left from index 0 wraps to the last model.
						if ( this.contador_coche == 0 )
						{
							this.contador_coche = this.array_modelos_coches.Length - 1;
						}
						else
						{
							this.contador_coche -= 1;
						}
						this.EstablecerTextoDesbloqueo(this.contador_coche);
						this.ComprobarCocheDesbloqueado(this.contador_coche);
						this.EstablecerBarritasNiveles(this.contador_coche);
						this.MostrarModeloCoche(this.contador_coche);
					}
					else
					{
						if ( this.boton_logros_pulsado == true )
						{
							// This flag is not cleared; cargando_escena keeps later frames from
							// loading again.
							this.StartCoroutine(this.CargarEscena("ESCENA_LOGROS_Y_ESTADISTICAS"));
						}
						else
						{
							if ( this.boton_opciones_control_pulsado == true )
							{
								this.StartCoroutine(this.CargarEscena("MENU_OPTIONS_CONTROL_SETTINGS"));
							}
							else
							{
								if ( this.boton_salir_pulsado == true )
								{
									Application.Quit();
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Car 0 is always unlocked; cars 1 to 5 need 50000, 100000, 200000, 400000 and 600000
	/// experience. Any other index, or too little experience, locks the car and leaves the
	/// requirement text as set.
	/// </summary>
	public virtual void ComprobarCocheDesbloqueado(int c)
	{
		if ( c == 0 )
		{
			this.coche_desbloqueado = true;
			this.texto_desbloqueo.text = string.Empty;
		}
		else
		{
			if ( c == 1 && this.experiencia >= 50000 )
			{
				this.coche_desbloqueado = true;
				this.texto_desbloqueo.text = string.Empty;
			}
			else
			{
				if ( c == 2 && this.experiencia >= 100000 )
				{
					this.coche_desbloqueado = true;
					this.texto_desbloqueo.text = string.Empty;
				}
				else
				{
					if ( c == 3 && this.experiencia >= 200000 )
					{
						this.coche_desbloqueado = true;
						this.texto_desbloqueo.text = string.Empty;
					}
					else
					{
						if ( c == 4 && this.experiencia >= 400000 )
						{
							this.coche_desbloqueado = true;
							this.texto_desbloqueo.text = string.Empty;
						}
						else
						{
							if ( c == 5 && this.experiencia >= 600000 )
							{
								this.coche_desbloqueado = true;
								this.texto_desbloqueo.text = string.Empty;
							}
							else
							{
								this.coche_desbloqueado = false;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Gives the requirement text for cars 1 to 5; any higher index leaves the previous text.
	/// </summary>
	public virtual void EstablecerTextoDesbloqueo(int c)
	{
		if ( c == 0 )
		{
			this.texto_desbloqueo.text = string.Empty;
		}
		else
		{
			if ( c == 1 )
			{
				this.texto_desbloqueo.text = "50000 EXP UNLOCK";
			}
			else
			{
				if ( c == 2 )
				{
					this.texto_desbloqueo.text = "100000 EXP UNLOCK";
				}
				else
				{
					if ( c == 3 )
					{
						this.texto_desbloqueo.text = "200000 EXP UNLOCK";
					}
					else
					{
						if ( c == 4 )
						{
							this.texto_desbloqueo.text = "400000 EXP UNLOCK";
						}
						else
						{
							if ( c == 5 )
							{
								this.texto_desbloqueo.text = "600000 EXP UNLOCK";
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// All bar groups are hidden before one is shown, so exactly one stays visible.
	/// </summary>
	public virtual void EstablecerBarritasNiveles(int numero_coche)
	{
		{
			for ( int i = 0; i < this.array_barras_caracteristicas_coches.Length; i++ )
			{
				this.array_barras_caracteristicas_coches[i].SetActive(false);
			}
		}
		this.array_barras_caracteristicas_coches[numero_coche].SetActive(true);
	}

	public virtual void MostrarModeloCoche(int numero_coche)
	{
		{
			for ( int i = 0; i < this.array_modelos_coches.Length; i++ )
			{
				this.array_modelos_coches[i].SetActive(false);
				Vector3 posicion = this.array_modelos_coches[i].transform.position;
				// Every model is put back at height -2 while hidden, so the one shown next starts
				// from that height.
				posicion.y = -2;
				this.array_modelos_coches[i].transform.position = posicion;
			}
		}
		this.array_modelos_coches[numero_coche].SetActive(true);
	}

	public virtual void AjustarGUI()
	{
		this.guitext_velocidad_maxima.text = TextoJuego.velocidad_maxima;
		this.guitext_caja_cambios.text = TextoJuego.caja_cambios;
		this.guitext_potencia.text = TextoJuego.potencia;
		this.guitext_peso.text = TextoJuego.peso;
		this.guitext_boton_iniciar_carrera.text = TextoJuego.boton_continuar;
		this.guitext_boton_salir.text = TextoJuego.boton_salir;
	}

	/// <summary>
	/// Plays clip_sonido_boton, then waits as long as the AudioSource's own clip before loading;
	/// the flag keeps repeat calls from doing anything.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if ( !this.cargando_escena )
		{
			this.cargando_escena = true;
			this.efecto_sonido_boton.PlayOneShot(this.clip_sonido_boton, 1f);
			yield return new WaitForSeconds(this.efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
			yield break;
		}
	}
}
