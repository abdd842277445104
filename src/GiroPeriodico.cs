/*
 * Swings the object about its local y axis, between -angulo_maximo and +angulo_maximo degrees.
 */
using UnityEngine;

[System.Serializable]
public class GiroPeriodico : MonoBehaviour
{

	public float velocidad_rotacion;
	public float angulo_maximo;
	
	public virtual void Update()
	{
		transform.localRotation = Quaternion.Euler(0, Mathf.Sin(Time.time * velocidad_rotacion) * angulo_maximo, 0);
	}
}
