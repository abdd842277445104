using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class CamaraMenuCoches : MonoBehaviour
{

    public  float velocidad_rotacion;

    public  Transform eje_rotacion;

    public virtual void Update()
    {
    }
}
