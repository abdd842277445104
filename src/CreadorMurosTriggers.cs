/*
 * Places trigger volumes along an open chain of reference points, one per consecutive pair with no
 * closing segment back to the first point. Each trigger sits at its pair's midpoint, faces from
 * point i to point i+1, and is scaled to that length, with its own width and height.
 */
using UnityEngine;

[System.Serializable]
public class CreadorMurosTriggers : MonoBehaviour
{

	public GameObject prefab_muro_trigger;
	//cargar prefabs de los triggers y asignar en editor de unity (para flexibilidad en el modelado del trigger)
	public GameObject[] array_puntos;
	//guardaremos los puntos (posiciones) referencia en el array

	private Vector3 vector_distancia_puntos;
	private Vector3 punto_medio;
	private GameObject muro;
	
	public float altura_muro_trigger;
	public float anchura_muro_trigger;

	public virtual void Start()
	{
		// Stops at Length-1, so n points give n-1 triggers, and fewer than two points create none.
		for (int i = 0; i < array_puntos.Length - 1; i++) {
			punto_medio.x = (array_puntos[i].transform.position.x + array_puntos[i + 1].transform.position.x) / 2;
			punto_medio.y = (array_puntos[i].transform.position.y + array_puntos[i + 1].transform.position.y) / 2;
			punto_medio.z = (array_puntos[i].transform.position.z + array_puntos[i + 1].transform.position.z) / 2;
			vector_distancia_puntos = array_puntos[i + 1].transform.position - array_puntos[i].transform.position;
			muro = (GameObject)Instantiate(prefab_muro_trigger, punto_medio, Quaternion.LookRotation(vector_distancia_puntos));
			muro.transform.parent = transform;
			float distancia = vector_distancia_puntos.magnitude;
			Vector3 escala = muro.transform.localScale;
			escala.z = distancia;
			muro.transform.localScale = escala;
			// Each axis is written on a fresh copy of localScale so earlier axis changes are kept.
			Vector3 escala_x = muro.transform.localScale;
			escala_x.x = anchura_muro_trigger;
			muro.transform.localScale = escala_x;
			Vector3 escala_y = muro.transform.localScale;
			escala_y.y = altura_muro_trigger;
			muro.transform.localScale = escala_y;
		}
	}
}
