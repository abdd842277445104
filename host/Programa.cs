/*
 * Runs the game from text commands read one line at a time. Main loads a starting scene through
 * Iniciar, then passes each line to Ejecutar. It stops at "quit", at end of input, or once
 * Motor.salir is set. Commands advance frames with Cuadros, which copies the virtual fingers in
 * dedos into Input.toques before each Motor.Paso. Fingers persist between commands, so "press"
 * holds a finger until "release".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// El arranque: la tabla de escenas, el bucle de cuadros y una pantalla táctil que manejan órdenes escritas
public static class Programa
{
	class Dedo { public string nombre; public Vector2 posicion; public TouchPhase fase; }

	static readonly List<Dedo> dedos = new List<Dedo> ();

	public static void Main (string[] args)
	{
		Iniciar (args.Length > 0 ? args[0] : "MENU_PRINCIPAL");
		string linea;
		// The body is empty. Ejecutar does the work and returns false to stop.
		while (!Motor.salir && (linea = Console.ReadLine ()) != null && Ejecutar (linea)) {}
	}

	public static void Iniciar (string escena)
	{
		Escenas.Registrar ();
		Motor.Reiniciar ();
		// Clearing the fingers keeps a press from a previous run from carrying into the new scene.
		dedos.Clear ();
		Motor.CargarEscena (escena);
	}

	// Una orden; false cuando termina el programa
	public static bool Ejecutar (string linea)
	{
		string[] partes = linea.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0) return true;
		string argumento = partes.Length > 1 ? partes[1] : "";
		switch (partes[0])
		{
			// Seconds are converted to fixed steps. For example, "wait 1" with a fixedDeltaTime of
			// 0.02 runs 50 frames.
			case "wait": Cuadros (Mathf.RoundToInt (Numero (argumento) / Time.fixedDeltaTime)); break;
			// A tap is seen as Began for one frame and Ended on the next, followed by one more
			// frame.
			case "tap":
				Dedo dedo = Tocar (partes);
				if (dedo == null) break;
				Cuadros (1);
				dedo.fase = TouchPhase.Ended;
				Cuadros (2);
				break;
			case "press": if (Tocar (partes) != null) Cuadros (1); break;
			case "release":
				Dedo soltado = dedos.Find (d => d.nombre == argumento);
				if (soltado == null) break;
				soltado.fase = TouchPhase.Ended;
				Cuadros (1);
				break;
			case "key":
				// The key is held for exactly one frame.
				Input.teclas.Add ((KeyCode)Enum.Parse (typeof(KeyCode), argumento));
				Cuadros (1);
				Input.teclas.Clear ();
				break;
			case "tilt": Input.acceleration = new Vector3 (Numero (argumento), 0, 0); break;
			case "slider":
				// The first number is the slider index and the second is its value.
				GUI.valores_slider[(int)Numero (argumento)] = Numero (partes[2]);
				Cuadros (1);
				break;
			case "show": Motor.Log (Mostrar ()); break;
			case "quit": return false;
			default: Motor.Log ("unknown command: " + partes[0]); break;
		}
		return !Motor.salir;
	}

	static float Numero (string texto) { return float.Parse (texto, CultureInfo.InvariantCulture); }

	// Un dedo que empieza en el centro de la imagen nombrada, o en X Y
	static Dedo Tocar (string[] partes)
	{
		Dedo dedo = new Dedo { nombre = partes[1], fase = TouchPhase.Began };
		// With coordinates, the finger's name is the x text, so "release" must repeat that text.
		if (partes.Length > 2) dedo.posicion = new Vector2 (Numero (partes[1]), Numero (partes[2]));
		else
		{
			GUITexture imagen = Buscar<GUITexture> (partes[1]);
			if (imagen == null) { Motor.Log ("nothing to touch: " + partes[1]); return null; }
			// Without coordinates, the finger starts at the centre of the screen rectangle of the
			// first visible, enabled GUITexture with that name.
			dedo.posicion = imagen.GetScreenRect ().center;
		}
		dedos.Add (dedo);
		return dedo;
	}

	static T Buscar<T> (string nombre) where T : Behaviour
	{
		foreach (T elemento in Visibles<T> ()) if (elemento.name == nombre) return elemento;
		return null;
	}

	static List<T> Visibles<T> () where T : Behaviour
	{
		List<T> lista = new List<T> ();
		foreach (GameObject objeto in Motor.objetos.FindAll (o => o.activeInHierarchy))
		{
			T elemento = objeto.GetComponent<T> ();
			if (elemento != null && elemento.enabled) lista.Add (elemento);
		}
		return lista;
	}

	public static void Cuadros (int n)
	{
		for (int i = 0; i < n && !Motor.salir; i++)
		{
			Input.toques.Clear ();
			// fingerId is the list index, so ids shift once an earlier finger is removed.
			for (int d = 0; d < dedos.Count; d++) Input.toques.Add (new Touch { fingerId = d, position = dedos[d].posicion, phase = dedos[d].fase });
			Motor.Paso ();
			// Ended fingers are dropped after the frame that reported them. The rest become
			// Stationary, so Began lasts one frame.
			dedos.RemoveAll (d => d.fase == TouchPhase.Ended);
			foreach (Dedo dedo in dedos) dedo.fase = TouchPhase.Stationary;
		}
		Input.toques.Clear ();
	}

	public static string Mostrar ()
	{
		StringBuilder texto = new StringBuilder ("scene " + Motor.escena_actual);
		foreach (GUIText guitext in Visibles<GUIText> ()) texto.Append ("\ntext " + guitext.name + ": " + guitext.text.Replace ("\n", "\\n"));
		// A texture name is shown only when it differs from the object's name, which happens when
		// a script has swapped in another texture.
		foreach (GUITexture imagen in Visibles<GUITexture> ()) texto.Append ("\ntexture " + imagen.name + (imagen.texture != null && imagen.texture.name != imagen.name ? " [" + imagen.texture.name + "]" : ""));
		foreach (string dibujo in GUI.dibujado) texto.Append ("\n" + dibujo);
		return texto.ToString ();
	}
}
