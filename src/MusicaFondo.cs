/*
 * Keeps one looping background-music object alive across scene loads. Its mute state follows
 * VariablesGlobales.reproducir_musica every frame.
 */
using UnityEngine;

[System.Serializable]
public class MusicaFondo : MonoBehaviour
{

	public AudioClip sound_clip;
	private AudioSource sound_source;
	
	public virtual void Awake()
	{
		
		DontDestroyOnLoad(this.gameObject);
		
		GameObject[] objetos_en_escena = GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo");
		// Another tagged object means a copy from an earlier scene already exists, so the one
		// running this Awake removes itself.
		if (objetos_en_escena.Length > 1) {
			Destroy(gameObject);
		}
		if (!(AudioSource)GetComponent(typeof(AudioSource))) {
			sound_source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		} else {
			sound_source = (AudioSource)GetComponent(typeof(AudioSource));
		}
	}
	
	// Use this for initialization
	public virtual void Start()
	{
		sound_source.volume = 0.5f;
		sound_source.clip = this.sound_clip;
		sound_source.loop = true;
		// Avoids restarting a clip that is already playing.
		if (!sound_source.isPlaying) {
			sound_source.Play();   
		}
	}
	
	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	public virtual void Update()
	{
		if (VariablesGlobales.reproducir_musica == true) {
			sound_source.mute = false;
		} else { 
			sound_source.mute = true;
		}
		
	}
}
