/*
 * Lets the player set the top speed of each of six gears with sliders, for either the Formula 1 or
 * the rally car, and stores the result in PlayerPrefs. Awake copies the default speeds and slider
 * limits from ReglajesCoche for the chosen type, sizes the GUI skin to the screen, and then
 * replaces the speeds with any values saved under "Marcha_1" to "Marcha_6". OnGUI draws one slider
 * per gear and writes each drag straight back into the speed array. Update records which button a
 * touch began on and acts only once every finger has lifted: back saves and leaves, and restore
 * brings back the defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class EscenaReglajesCajaCambios : MonoBehaviour
{
	/// <summary>
	/// Only Formula_1 and Rally load tables in Awake and in the restore action.
	/// </summary>
	public TipoReglajes tipo_reglajes;

	/// <summary>
	/// Top speed per gear, index 0 for gear 1 through index 5 for gear 6.
	/// </summary>
	private float[] array_velocidad_maxima_marchas;
	/// <summary>
	/// Slider limits in pairs: entries 2k and 2k+1 are the minimum and maximum for gear k+1, so
	/// gear 3 uses entries 4 and 5.
	/// </summary>
	private float[] array_reglajes;

	/// <summary>
	/// Size and position of the GUILayout area, set once by EstablecerParametrosOnGUI from the
	/// screen size.
	/// </summary>
	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;

	public GUISkin mi_skin;

	/// <summary>
	/// Set when a touch begins on the button and cleared when the action runs after the release.
	/// </summary>
	private bool boton_atras_pulsado;
	public GUITexture boton_atras;
	public GUIText guitext_boton_atras;

	private bool boton_restaurar_reglajes_pulsado;
	public GUITexture boton_restaurar_reglajes;

	private AudioSource efecto_sonido_boton;
	private bool cargando_escena;

	private Vector2 input_position;

	public virtual void Awake()
	{
		if ( this.tipo_reglajes == TipoReglajes.Formula_1 )
		{
			// Copied so that slider edits change this screen's array, not the shared ReglajesCoche table.
			this.array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_formula_1.Clone();
			this.array_reglajes = (float[])ReglajesCoche.array_reglajes_formula_1.Clone();
		}
		else
		{
			if ( this.tipo_reglajes == TipoReglajes.Rally )
			{
				this.array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_rally.Clone();
				this.array_reglajes = (float[])ReglajesCoche.array_reglajes_rally.Clone();
			}
		}
		this.EstablecerParametrosOnGUI();
		this.AjustarGUI();
		// The stored default is used when the key has never been saved, so the first visit shows
		// the ReglajesCoche values.
		this.array_velocidad_maxima_marchas[0] = PlayerPrefs.GetFloat("Marcha_1", this.array_velocidad_maxima_marchas[0]);
		this.array_velocidad_maxima_marchas[1] = PlayerPrefs.GetFloat("Marcha_2", this.array_velocidad_maxima_marchas[1]);
		this.array_velocidad_maxima_marchas[2] = PlayerPrefs.GetFloat("Marcha_3", this.array_velocidad_maxima_marchas[2]);
		this.array_velocidad_maxima_marchas[3] = PlayerPrefs.GetFloat("Marcha_4", this.array_velocidad_maxima_marchas[3]);
		this.array_velocidad_maxima_marchas[4] = PlayerPrefs.GetFloat("Marcha_5", this.array_velocidad_maxima_marchas[4]);
		this.array_velocidad_maxima_marchas[5] = PlayerPrefs.GetFloat("Marcha_6", this.array_velocidad_maxima_marchas[5]);
	}

	public virtual void Update()
	{
		{
			// Only touches in their first frame are checked, and back is tested first, so it wins
			// where the two buttons overlap.
			for ( int i = 0; i < Input.touchCount; i++ )
			{
				if ( Input.GetTouch(i).phase == TouchPhase.Began )
				{
					this.input_position = Input.GetTouch(i).position;
					if ( this.boton_atras.HitTest(this.input_position) )
					{
						this.boton_atras_pulsado = true;
					}
					else
					{
						if ( this.boton_restaurar_reglajes.HitTest(this.input_position) )
						{
							this.boton_restaurar_reglajes_pulsado = true;
						}
					}
				}
			}
		}
		// Acting on the frame with no touches makes a button fire on release, once per press.
		if ( Input.touchCount == 0 )
		{
			if ( this.boton_atras_pulsado == true )
			{
				this.boton_atras_pulsado = false;
				// All six gears are written before the scene changes, so Awake reads them back on
				// the next visit.
				PlayerPrefs.SetFloat("Marcha_1", this.array_velocidad_maxima_marchas[0]);
				PlayerPrefs.SetFloat("Marcha_2", this.array_velocidad_maxima_marchas[1]);
				PlayerPrefs.SetFloat("Marcha_3", this.array_velocidad_maxima_marchas[2]);
				PlayerPrefs.SetFloat("Marcha_4", this.array_velocidad_maxima_marchas[3]);
				PlayerPrefs.SetFloat("Marcha_5", this.array_velocidad_maxima_marchas[4]);
				PlayerPrefs.SetFloat("Marcha_6", this.array_velocidad_maxima_marchas[5]);
				// The scene loads at once, with no wait for a button sound.
				Application.LoadLevel("ESCENA_INTERMEDIA_INTERSTICIAL");
			}
			else
			{
				if ( this.boton_restaurar_reglajes_pulsado == true )
				{
					// A fresh clone replaces the edited speeds; the slider limits stay as they
					// are, and nothing is saved until back is pressed.
					this.boton_restaurar_reglajes_pulsado = false;
					if ( this.tipo_reglajes == TipoReglajes.Formula_1 )
					{
						this.array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_formula_1.Clone();
					}
					else
					{
						if ( this.tipo_reglajes == TipoReglajes.Rally )
						{
							this.array_velocidad_maxima_marchas = (float[])ReglajesCoche.array_velocidad_maxima_marchas_rally.Clone();
						}
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = this.mi_skin;
		GUILayout.BeginArea(new Rect(this.pos_x_area, this.pos_y_area, this.ancho_area, this.alto_area));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 1");
		// HorizontalSlider returns the value kept between its limits, and storing it back each
		// frame keeps the drag.
		this.array_velocidad_maxima_marchas[0] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[0], this.array_reglajes[0], this.array_reglajes[1]);
		// FloorToInt truncates for display only, so 87.6 shows as "87 Km/h" while 87.6 is stored.
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[0]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 2");
		this.array_velocidad_maxima_marchas[1] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[1], this.array_reglajes[2], this.array_reglajes[3]);
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[1]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 3");
		this.array_velocidad_maxima_marchas[2] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[2], this.array_reglajes[4], this.array_reglajes[5]);
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[2]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 4");
		this.array_velocidad_maxima_marchas[3] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[3], this.array_reglajes[6], this.array_reglajes[7]);
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[3]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 5");
		this.array_velocidad_maxima_marchas[4] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[4], this.array_reglajes[8], this.array_reglajes[9]);
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[4]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label(TextoJuego.marcha + " 6");
		this.array_velocidad_maxima_marchas[5] = GUILayout.HorizontalSlider(this.array_velocidad_maxima_marchas[5], this.array_reglajes[10], this.array_reglajes[11]);
		GUILayout.Label(Mathf.FloorToInt(this.array_velocidad_maxima_marchas[5]).ToString() + " Km/h");
		GUILayout.EndHorizontal();
		// The label colour is set to white again each frame.
		this.mi_skin.label.normal.textColor = Color.white;
		// Bottom padding is 5% of screen height, e.g. 36 pixels at 720.
		GUILayout.Space(Screen.height * 0.05f);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public virtual void EstablecerParametrosOnGUI()
	{
		this.mi_skin.label.alignment = TextAnchor.MiddleCenter;
		this.mi_skin.label.normal.textColor = Color.white;
		// Sizes scale with screen width: at 1280 wide the font is 32 and slider height and thumb
		// size are 42.
		this.mi_skin.label.fontSize = Screen.width / 40;
		this.mi_skin.label.fixedWidth = Screen.width * 0.15f;
		this.ancho_area = Screen.width * 0.9f;
		// On 1280x720 the area is 1152 by 640, with its corner at 128, 180.
		this.alto_area = Screen.width / 2;
		this.pos_x_area = Screen.width * 0.1f;
		this.pos_y_area = Screen.height * 0.25f;
		this.mi_skin.horizontalSlider.fixedWidth = this.ancho_area * 0.5f;
		this.mi_skin.horizontalSlider.fixedHeight = Screen.width / 30;
		this.mi_skin.horizontalSliderThumb.fixedHeight = Screen.width / 30;
		this.mi_skin.horizontalSliderThumb.fixedWidth = Screen.width / 30;
	}

	public virtual void AjustarGUI()
	{
		this.guitext_boton_atras.text = TextoJuego.boton_atras;
	}

	/// <summary>
	/// The flag makes repeat calls do nothing; the first plays the button sound, waits for the
	/// clip's length, then loads the scene.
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
