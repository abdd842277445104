/*
 * Plays a crash sound and notifies StatusCoche when the car hits something faster than 20, then
 * ignores further hits for 1.5 seconds. FixedUpdate caches the speed that OnCollisionEnter uses
 * for both the threshold and the volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Collisionador : MonoBehaviour {

	private AudioSource 	sonido_impacto;	
	public  AudioClip 		clip_impacto;
	private float			crash_time = 0.2f;	
	public  GameObject 		particulas_impacto;

	private bool			desactivar_impactos;

	private StatusCoche   	script_status_coche;
	private float 			velocidad_player;



	
	void Awake (){
		sonido_impacto = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		sonido_impacto.clip = clip_impacto;
		sonido_impacto.playOnAwake = false;
		script_status_coche = GetComponent(typeof(StatusCoche)) as StatusCoche;
	}





	void FixedUpdate() {
		velocidad_player = rigidbody.velocity.magnitude;
	}






	void OnCollisionEnter (Collision colision){
		if ( velocidad_player > 20 && desactivar_impactos == false ){ 
			// Raised before the timer starts, so any other contacts during the 1.5 seconds are
			// skipped.
			desactivar_impactos = true;
			StartCoroutine( ActivarImpactos(1.5f) );

			StartCoroutine( EfectoImpacto() );
			script_status_coche.ModificarEstadoImpactos();
		}
	}



	IEnumerator ActivarImpactos( float t ){
		yield return new WaitForSeconds(t);
		desactivar_impactos = false;
	}





	IEnumerator EfectoImpacto(){
		// Volume scales with speed, e.g. 35 gives 0.35.
		sonido_impacto.PlayOneShot(clip_impacto, velocidad_player/100);
		yield return new WaitForSeconds(crash_time);
	}


}
