/*
 * Drives the race HUD. Each frame it shows speed, gear and elapsed time for the player. It also
 * shows timed messages that fade in, hold and then fade out. MostrarNuevoMensaje starts a message,
 * and FixedUpdate steps the fade. DisminuirAlpha waits out the hold before the fade-out begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUICarrera : MonoBehaviour
{

    public  GUIText guitext_mensaje;

    public  GUITexture fondo_mensaje;

    bool aumentar_alpha;

    bool disminuir_alpha;

    float duracion_mensaje;

    bool mostrar_mensaje;

    bool mostrar_mensaje_estatico;

    bool desactivando_mensaje;

    GameObject objeto_gamelogic;

    CronometroScript script_cronometro;

    GameLogic script_gamelogic;

    CambioCamara script_cambio_camara;

    ControlCochePlayer script_control_coche_player;

    public  GUIText hud_velocimetro;

    public  GUIText hud_marchas;

    public  GUIText hud_crono;

    GameObject player;

    float velocidad_rigidbody;

    int numero_vueltas_carrera;

    public virtual void Awake()
    {
        // Uses 3 laps when no value has been saved under this key.
        numero_vueltas_carrera = PlayerPrefs.GetInt("NumeroVueltasCarreras", 3);
        objeto_gamelogic = GameObject.Find("GameLogic");
        // The message, its background and the chronometer stay hidden until something turns them
        // on.
        guitext_mensaje.gameObject.SetActive(false);
        fondo_mensaje.gameObject.SetActive(false);
        hud_crono.gameObject.SetActive(false);
    }

    public virtual void Start()
    {
        // Runs before any message is shown, so the background is already lined up with the text
        // line.
        AjustarGUI();
        player = GameObject.FindGameObjectWithTag("Player");
        script_cronometro = (CronometroScript)(objeto_gamelogic.GetComponent(typeof(CronometroScript)));
        script_gamelogic = (GameLogic)(objeto_gamelogic.GetComponent(typeof(GameLogic)));
        script_cambio_camara = (CambioCamara)(objeto_gamelogic.GetComponent(typeof(CambioCamara)));
        script_control_coche_player = (ControlCochePlayer)(player.GetComponent(typeof(ControlCochePlayer)));
    }

    public virtual void FixedUpdate()
    {
        // Speed is sampled at the physics rate and only shown in Update.
        velocidad_rigidbody = player.rigidbody.velocity.magnitude;
        // Fade state: while aumentar_alpha is set, alpha rises by 0.01 per physics step, about 100
        // steps from 0 to 1. It then holds for duracion_mensaje seconds and falls by 0.01 per step
        // until it reaches 0, when both elements are hidden.
        if (guitext_mensaje.gameObject.activeSelf)
        {
            if (aumentar_alpha)
            {
                if ((guitext_mensaje.color.a < 1))
                {
                    Color color_texto = guitext_mensaje.color;
                    color_texto.a += 0.01f;
                    guitext_mensaje.color = color_texto;
                    // The background's alpha moves in step with the text's, but only the text's
                    // alpha is tested, so the background follows the text.
                    Color color_fondo = fondo_mensaje.color;
                    color_fondo.a += 0.01f;
                    fondo_mensaje.color = color_fondo;
                }
                else if ((guitext_mensaje.color.a >= 1))
                {
                    // Clearing the flag in the same branch means the hold coroutine is started
                    // once per message.
                    aumentar_alpha = false;
                    StartCoroutine(DisminuirAlpha(duracion_mensaje));
                }
            }
            else
            {
                if (disminuir_alpha)
                {
                    Color color_texto = guitext_mensaje.color;
                    color_texto.a -= 0.01f;
                    guitext_mensaje.color = color_texto;
                    Color color_fondo = fondo_mensaje.color;
                    color_fondo.a -= 0.01f;
                    fondo_mensaje.color = color_fondo;
                    if ((guitext_mensaje.color.a <= 0))
                    {
                        disminuir_alpha = false;
                        guitext_mensaje.gameObject.SetActive(false);
                        fondo_mensaje.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public virtual void Update()
    {
        // Converts m/s to km/h and rounds down, so 10 m/s shows as 36 Km/h.
        hud_velocimetro.text = Mathf.FloorToInt((velocidad_rigidbody * 3.6f)).ToString() + " Km/h";
        // One is added before display, so a value of 0 shows as 1 Gear.
        hud_marchas.text = (script_control_coche_player.GetMarchaActual() + 1).ToString() + " Gear";
        hud_crono.text = "Tiempo : " + script_cronometro.TiempoCronoTexto();
    }

    public virtual  IEnumerator DisminuirAlpha(float t)
    {
        yield return new WaitForSeconds(t);
        disminuir_alpha = true;
    }

    public virtual  void MostrarNuevoMensaje(string msj, float t)
    {
        duracion_mensaje = t;
        // A fade-out or hold left from the previous message must not cut this one short.
        disminuir_alpha = false;
        // Stops any pending hold from an earlier message, and also every other coroutine running
        // on this component.
        StopAllCoroutines();
        guitext_mensaje.text = msj;
        Color color_texto = guitext_mensaje.color;
        color_texto.a = 0;
        guitext_mensaje.color = color_texto;
        Color color_fondo = fondo_mensaje.color;
        color_fondo.a = 0;
        fondo_mensaje.color = color_fondo;
        // Restarts the fade-in from alpha 0 even if the previous message was half faded.
        aumentar_alpha = true;
        guitext_mensaje.gameObject.SetActive(true);
        fondo_mensaje.gameObject.SetActive(true);
    }

    public virtual  void AjustarGUI()
    {
        Rect rect_fondo = fondo_mensaje.pixelInset;
        // Centres the background on the text line. With a text offset y of 200 and an inset height
        // of 60, y becomes 170, so the background spans 170 to 230.
        rect_fondo.y = guitext_mensaje.pixelOffset.y - (fondo_mensaje.pixelInset.height / 2);
        fondo_mensaje.pixelInset = rect_fondo;
    }
}
