/*
 * Makes the attached GUIText's alpha pulse on a sine wave of height rango around its starting
 * alpha.
 */
using UnityEngine;

[System.Serializable]
public class IluminacionPeriodicaGUIText : MonoBehaviour
{

    public  float velocidad;

    public  float rango;

    float intensidad_inicial;

    public virtual void Start()
    {
        intensidad_inicial = guiText.color.a;
    }

    public virtual void Update()
    {
        Color color_texto = guiText.color;
        // The result can go above 1 or below 0 when rango is large.
        color_texto.a = (Mathf.Sin((Time.time * velocidad)) * rango) + intensidad_inicial;
        guiText.color = color_texto;
    }
}
