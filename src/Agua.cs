/*
 * Makes a water surface ripple by sliding its main texture on a sine wave. It also tells the
 * player's EfectosCoche whether the car is over water, which happens when an object tagged
 * DetectorAgua enters, stays in or leaves this trigger.
 */
using UnityEngine;

[System.Serializable]
public class Agua : MonoBehaviour
{

    public  float velocidad;

    public  float rango;

    float modificacion_offset;

    EfectosCoche script_efectos_coche;

    public virtual void Start()
    {
        script_efectos_coche = (EfectosCoche)(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(EfectosCoche)));
    }

    public virtual void Update()
    {
        // The offset swings between -rango and +rango, and the vertical part is 0.3 of the
        // horizontal, so the texture drifts along a diagonal.
        modificacion_offset = Mathf.Sin((Time.time * velocidad)) * rango;
        gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(modificacion_offset, (modificacion_offset * 0.3f)));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "DetectorAgua")
        {
            script_efectos_coche.SetSobreAgua(true);
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "DetectorAgua")
        {
            script_efectos_coche.SetSobreAgua(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "DetectorAgua")
        {
            script_efectos_coche.SetSobreAgua(false);
        }
    }
}
