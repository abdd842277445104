using UnityEngine;

/// <summary>
/// Needs an object tagged "Player" that has a rigidbody.
/// </summary>
[System.Serializable]
public class Lluvia : MonoBehaviour
{
	
	private GameObject player;
	private float velocidad_rigidbody;
	
	public GameObject particulas_lluvia;
	
	public virtual void OnEnable()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}

	public virtual void FixedUpdate()
	{
		// Above a speed of 20 the rain is hidden and stops following the car.
		velocidad_rigidbody = player.rigidbody.velocity.magnitude;
	}
	
	//FUNCION PARA HACER QUE LAS PARTICULAS DE LLUVIA SIGAN AL JUGADOR
	// Update is called once per frame
	public virtual void Update()
	{
		if (player) {
			if (velocidad_rigidbody > 20) {
				particulas_lluvia.SetActive(false);
			} else {
				particulas_lluvia.SetActive(true);
				transform.position = player.transform.position;
			}
		}
	}


}
