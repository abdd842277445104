using UnityEngine;

[System.Serializable]
public class CamaraMenuCoches : MonoBehaviour
{

    public  float velocidad_rotacion;

    public  Transform eje_rotacion;

    public virtual void Update()
    {
        // La cámara gira alrededor del eje a velocidad_rotacion grados por segundo
        transform.RotateAround(eje_rotacion.position, Vector3.up, velocidad_rotacion * Time.deltaTime);
    }
}
