/*
 * Marks a world object on screen for the player. A GUIText label follows the object's screen
 * position and can show the distance. When the label is hidden and the object is far away, a left
 * or right arrow (IndicadorCHPIzquierda or IndicadorCHPDerecha) points toward it instead.
 */
using UnityEngine;

[System.Serializable]
public class IndicadorObjeto : MonoBehaviour
{

    public  GUIText guitext_indicador_distancia;

    public  bool mostrar_distancia;

    public  float proporcion_coordenada_y;

    public  float distancia_desactivar;

    public  string texto_a_mostrar;

    float distancia;

    float factor_altura_gui;

    Vector3 posicion_relativa_al_player;

    GameObject player;

    GUITexture indicador_CHP_derecha;

    GUITexture indicador_CHP_izquierda;

    public virtual void Awake()
    {
        indicador_CHP_derecha = (GUITexture)(GameObject.Find("IndicadorCHPDerecha").GetComponent(typeof(GUITexture)));
        indicador_CHP_izquierda = (GUITexture)(GameObject.Find("IndicadorCHPIzquierda").GetComponent(typeof(GUITexture)));
    }

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // The label is raised by a fixed fraction of screen height; 0.1 on a 600 px screen gives
        // 60 px.
        factor_altura_gui = (Screen.height * proporcion_coordenada_y);
    }

    public virtual void Update()
    {
        // In the player's local space, z at or above 0 means the object is level with or ahead of
        // the car, and the sign of x tells left from right.
        posicion_relativa_al_player = player.transform.InverseTransformPoint(transform.position);
        distancia = Vector3.Distance(player.transform.position, transform.position);
        // The label is only placed when the object is not behind and is at least
        // distancia_desactivar away; otherwise it is hidden below.
        if (((posicion_relativa_al_player.z >= 0) && (distancia >= distancia_desactivar)))
        {
            {
                Vector2 offset_x = guitext_indicador_distancia.pixelOffset;
                offset_x.x = Camera.main.WorldToScreenPoint(transform.position).x;
                guitext_indicador_distancia.pixelOffset = offset_x;
            }
            // A screen x outside the screen width means the object is off to a side, so the label
            // is hidden and the arrow logic below can take over.
            if (((guitext_indicador_distancia.pixelOffset.x < 0) || (guitext_indicador_distancia.pixelOffset.x > Screen.width)))
            {
                guitext_indicador_distancia.gameObject.SetActive(false);
            }
            else
            {
                guitext_indicador_distancia.gameObject.SetActive(true);
            }
            Vector2 offset_y = guitext_indicador_distancia.pixelOffset;
            // The label's screen y is set even while it is hidden, so it is already in place when
            // it reappears.
            offset_y.y = Camera.main.WorldToScreenPoint(transform.position).y + factor_altura_gui;
            guitext_indicador_distancia.pixelOffset = offset_y;
            if (mostrar_distancia)
            {
                // The distance is rounded down before the suffix is added, so 123.7 shows as 123
                // followed by texto_a_mostrar.
                guitext_indicador_distancia.text = Mathf.FloorToInt(distancia).ToString() + texto_a_mostrar;
            }
            else
            {
                guitext_indicador_distancia.text = texto_a_mostrar;
            }
        }
        else
        {
            guitext_indicador_distancia.gameObject.SetActive(false);
        }
        // Arrows appear only beyond distancia_desactivar while the label is hidden, which covers
        // an object behind the car or off screen.
        if (((distancia > distancia_desactivar) && (!(guitext_indicador_distancia.gameObject.activeSelf))))
        {
            if ((posicion_relativa_al_player.x < 0))
            {
                indicador_CHP_izquierda.gameObject.SetActive(true);
                indicador_CHP_derecha.gameObject.SetActive(false);
            }
            else
            {
                if ((posicion_relativa_al_player.x > 0))
                {
                    indicador_CHP_izquierda.gameObject.SetActive(false);
                    indicador_CHP_derecha.gameObject.SetActive(true);
                }
                else
                {
                    // An x of exactly 0 is neither left nor right, so both arrows stay off.
                    indicador_CHP_izquierda.gameObject.SetActive(false);
                    indicador_CHP_derecha.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            indicador_CHP_derecha.gameObject.SetActive(false);
            indicador_CHP_izquierda.gameObject.SetActive(false);
        }
    }
}
