/*
 * Makes the attached GUITexture's alpha pulse on a sine wave of height rango around the alpha it
 * started with.
 */
using UnityEngine;

[System.Serializable]
public class IluminacionPeriodicaGUITexture : MonoBehaviour
{

    public  float velocidad;

    public  float rango;

    float intensidad_inicial;

    public virtual void Start()
    {
        intensidad_inicial = guiTexture.color.a;
    }

    public virtual void Update()
    {
        Color color_textura = guiTexture.color;
        // velocidad sets the pulse rate in radians per second of game time.
        color_textura.a = (Mathf.Sin((Time.time * velocidad)) * rango) + intensidad_inicial;
        guiTexture.color = color_textura;
    }
}
