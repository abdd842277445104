/*
 * Small builders for scene objects. Each builder creates a GameObject or adds a component, sets
 * the fields given as arguments, and returns the result, so calls can be nested inside one
 * another. Objeto creates and parents objects. Poner attaches components. Texto and Imagen place
 * GUI elements in viewport coordinates. Textura, Material and Clip create empty assets that carry
 * only a name.
 */
using UnityEngine;

// Piezas con las que se montan las escenas y los prefabs, como las dejaría el inspector
public static class Construir
{
	public static GameObject Objeto (string nombre, GameObject padre = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject objeto = new GameObject (nombre);
		// The parent is set before localPosition, so x, y, z are measured from the parent. With no
		// parent they are measured from the world origin.
		if (padre != null) objeto.transform.parent = padre.transform;
		objeto.transform.localPosition = new Vector3 (x, y, z);
		return objeto;
	}

	public static T Poner<T> (GameObject objeto) where T : Component { return objeto.AddComponent<T> (); }

	// Texto de GUI en coordenadas de viewport
	public static GUIText Texto (string nombre, float x, float y, string texto = "", GameObject padre = null)
	{
		GUIText guitext = Poner<GUIText> (Objeto (nombre, padre));
		// This sets the world position, which replaces the local position Objeto gave, even when
		// there is a parent.
		guitext.transform.position = new Vector3 (x, y, 0);
		guitext.text = texto;
		return guitext;
	}

	// Botón o imagen de GUI centrado en (x, y) del viewport
	public static GUITexture Imagen (string nombre, float x, float y, float ancho = 160, float alto = 80, GameObject padre = null)
	{
		GUITexture guitexture = Poner<GUITexture> (Objeto (nombre, padre));
		guitexture.transform.position = new Vector3 (x, y, 0);
		// The inset is offset by half the size so the image is centred on (x, y). For example, the
		// defaults 160 by 80 give Rect(-80, -40, 160, 80).
		guitexture.pixelInset = new Rect (-ancho / 2, -alto / 2, ancho, alto);
		// The texture takes the object's name. Programa.Mostrar only prints a texture name when it
		// differs from the object's name.
		guitexture.texture = Textura (nombre);
		return guitexture;
	}

	// Arte y sonido en blanco
	public static Texture2D Textura (string nombre) { return new Texture2D { name = nombre }; }
	public static Material Material (string nombre) { return new Material { name = nombre }; }
	public static AudioClip Clip (string nombre, float duracion = 0.1f) { return new AudioClip { name = nombre, length = duracion }; }

	public static AudioSource Sonido (GameObject objeto, string clip, bool bucle = false)
	{
		AudioSource audio = Poner<AudioSource> (objeto);
		audio.clip = Clip (clip);
		audio.loop = bucle;
		return audio;
	}

	public static BoxCollider Caja (GameObject objeto, Vector3 centro, Vector3 tamano, bool trigger = false)
	{
		BoxCollider caja = Poner<BoxCollider> (objeto);
		caja.center = centro;
		caja.size = tamano;
		caja.isTrigger = trigger;
		return caja;
	}

	/// <summary>
	/// Returns the same object so it can be wrapped around an Objeto call.
	/// </summary>
	public static GameObject Inactivo (GameObject objeto) { objeto.SetActive (false); return objeto; }
}
