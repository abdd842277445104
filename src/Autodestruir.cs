/*
 * Destroys its own GameObject tiempo seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class Autodestruir : MonoBehaviour
{

    public  float tiempo;

    public virtual void Start()
    {
        Object.Destroy(gameObject,tiempo);
    }
}
