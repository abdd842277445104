/*
 * After a delay, starts the audio at volumen_inicio, then raises the volume by about one unit per
 * second until it reaches volumen_final.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicaEscena : MonoBehaviour
{

	public float retardo_desde_inicio_escena;
	public float volumen_inicio;
	public float volumen_final;
	
	private bool audio_iniciado;
	
	public virtual void Start()
	{
		StartCoroutine(this.IniciarAudio());
	}

	public virtual IEnumerator IniciarAudio()
	{
		yield return new WaitForSeconds(this.retardo_desde_inicio_escena);
		audio.volume = this.volumen_inicio;
		audio.Play();
		audio_iniciado = true;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if ((this.audio_iniciado) && (audio.volume < this.volumen_final)) {
			// The last step can pass volumen_final by up to one frame's increment.
			audio.volume += Time.deltaTime;
		}
	}


}
