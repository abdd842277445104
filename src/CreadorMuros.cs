/*
 * Builds a closed ring of wall segments at scene start from an ordered list of reference points:
 * one segment per consecutive pair, plus one joining the last point back to the first. Each
 * segment is stretched to the gap between its points and tagged by side. When it is long enough,
 * it also gets a distance sign picked by its length.
 */
using UnityEngine;

[System.Serializable]
public class CreadorMuros : MonoBehaviour
{

	public GameObject prefab_muro;
	public GameObject prefab_letrero_20;
	public GameObject prefab_letrero_70;
	public GameObject prefab_letrero_200;
	public float altura_muro;
	/// <summary>
	/// Array order defines the walls. Each point links to the next, and the last links back to the
	/// first.
	/// </summary>
	public GameObject[] array_puntos;//guardaremos los puntos referencia en el array

	private Vector3 vector_distancia_puntos;
	private Vector3 punto_medio;
	private GameObject muro;
	private GameObject letrero;
	
	/// <summary>
	/// Reverses each segment's direction vector, which turns the wall 180 degrees about its up
	/// axis, so the sign's +2 local x offset lands on the other side.
	/// </summary>
	public bool muro_exterior;
	public bool muro_derecha;
	

	
	public virtual void Start()
	{
		for (int i = 0; i < array_puntos.Length; i++) {
			// Closing segment: the last point pairs with point 0 instead of a nonexistent i+1.
			if (i == array_puntos.Length - 1) {
				punto_medio.x = (array_puntos[0].transform.position.x + array_puntos[i].transform.position.x) / 2;
				punto_medio.y = (array_puntos[0].transform.position.y + array_puntos[i].transform.position.y) / 2;
				punto_medio.z = (array_puntos[0].transform.position.z + array_puntos[i].transform.position.z) / 2;
				if (muro_exterior) {
					vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[0].transform.position;
				} else {
					vector_distancia_puntos = array_puntos[0].transform.position - array_puntos[i].transform.position;
				}
			} else {
				punto_medio.x = (array_puntos[i].transform.position.x + array_puntos[i + 1].transform.position.x) / 2;
				punto_medio.y = (array_puntos[i].transform.position.y + array_puntos[i + 1].transform.position.y) / 2;
				punto_medio.z = (array_puntos[i].transform.position.z + array_puntos[i + 1].transform.position.z) / 2;
				if (muro_exterior) {
					vector_distancia_puntos = array_puntos[i].transform.position - array_puntos[i + 1].transform.position;
				} else {
					vector_distancia_puntos = array_puntos[i + 1].transform.position - array_puntos[i].transform.position;
				}
			}
			// LookRotation points the wall's local z along the segment, so the z scale set next
			// stretches it along the gap, centred on the midpoint.
			muro = (GameObject)Instantiate(prefab_muro, punto_medio, Quaternion.LookRotation(vector_distancia_puntos));
			muro.transform.parent = transform;
			float distancia = vector_distancia_puntos.magnitude;
			Vector3 escala = muro.transform.localScale;
			escala.z = distancia;
			muro.transform.localScale = escala;
			// The scale is read again after the z write so the y change keeps the new length.
			Vector3 escala_y = muro.transform.localScale;
			escala_y.y = altura_muro;
			muro.transform.localScale = escala_y;
			if (muro_derecha) {
				muro.tag = "MuroDerecha";   
			} else {
				muro.tag = "MuroIzquierda";
			}	
			// Example: points at z=0 and z=100 give length 100, which falls in the 80–210 band and
			// gets prefab_letrero_70. Segments shorter than 30 get no sign.
			if (vector_distancia_puntos.magnitude >= 210) {
				letrero = (GameObject)Instantiate(prefab_letrero_200, muro.transform.position, muro.transform.rotation);
				letrero.transform.parent = muro.transform;
				Vector3 posicion_letrero = letrero.transform.localPosition;
				// The offset is in the wall's local space, so it moves sideways from the wall's
				// face, not along the world x axis.
				posicion_letrero.x += 2;
				letrero.transform.localPosition = posicion_letrero;
			} else if (vector_distancia_puntos.magnitude >= 80 && vector_distancia_puntos.magnitude < 210) {
				letrero = (GameObject)Instantiate(prefab_letrero_70, muro.transform.position, muro.transform.rotation);
				letrero.transform.parent = muro.transform;
				Vector3 posicion_letrero = letrero.transform.localPosition;
				posicion_letrero.x += 2;
				letrero.transform.localPosition = posicion_letrero;
			} else if (vector_distancia_puntos.magnitude >= 30 && vector_distancia_puntos.magnitude < 80) {
				letrero = (GameObject)Instantiate(prefab_letrero_20, muro.transform.position, muro.transform.rotation);
				letrero.transform.parent = muro.transform;
				Vector3 posicion_letrero = letrero.transform.localPosition;
				posicion_letrero.x += 2;
				letrero.transform.localPosition = posicion_letrero;
			}
		}
	}
}
