// Stand-in for the Unity engine: GUI elements, immediate GUI, cameras, lights, audio and effects, as state only.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object {}
	public class Texture2D : Texture {}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		/// <summary>
		/// The property name is ignored and mainTextureOffset always changes, while in Unity only
		/// the main texture's property moves that offset.
		/// </summary>
		public void SetTextureOffset (string propiedad, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The transform's position is in viewport units, the inset in pixels
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			// The transform's scale plays no part here, while in Unity a GUITexture's localScale
			// also adds to the size of its screen rect.
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest (Vector3 punto) { return GetScreenRect ().Contains (punto); }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState { public Color textColor = Color.black; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle ();
		public GUIStyle horizontalSlider = new GUIStyle ();
		public GUIStyle horizontalSliderThumb = new GUIStyle ();
	}

	// Nothing is drawn: what OnGUI did in the last frame stays readable for the host
	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static readonly List<string> dibujado = new List<string> ();
		public static readonly Dictionary<int, float> valores_slider = new Dictionary<int, float> ();
		internal static int numero_slider;

		public static void Label (Rect posicion, string texto) { dibujado.Add ("label " + texto); }
		public static void DrawTexture (Rect posicion, Texture textura) {}

		internal static float Slider (float valor, float minimo, float maximo)
		{
			int n = ++numero_slider;
			float nuevo;
			if (valores_slider.TryGetValue (n, out nuevo)) { valores_slider.Remove (n); valor = nuevo; }
			valor = Mathf.Clamp (valor, Mathf.Min (minimo, maximo), Mathf.Max (minimo, maximo));
			dibujado.Add ("slider " + n + " " + valor.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture) + " (" + minimo + " - " + maximo + ")");
			return valor;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect zona) {}
		public static void EndArea () {}
		public static void BeginVertical () {}
		public static void EndVertical () {}
		public static void BeginHorizontal () {}
		public static void EndHorizontal () {}
		public static void Space (float pixeles) {}
		public static void Label (string texto) { GUI.dibujado.Add ("label " + texto); }
		public static float HorizontalSlider (float valor, float minimo, float maximo) { return GUI.Slider (valor, minimo, maximo); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angulo, Vector2 pivote)
		{
			Vector3 p = new Vector3 (pivote.x, pivote.y, 0);
			GUI.matrix = Matrix4x4.TRS (p, Quaternion.Euler (0, 0, angulo), Vector3.one) * Matrix4x4.TRS (-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5;
		Rect? rect_pixeles;
		Matrix4x4? proyeccion;

		public static Camera main { get { GameObject o = GameObject.FindGameObjectWithTag ("MainCamera"); return o != null ? o.camera : null; } }

		public Rect pixelRect { get { return rect_pixeles ?? new Rect (0, 0, Screen.width, Screen.height); } set { rect_pixeles = value; } }
		public Matrix4x4 projectionMatrix
		{
			get { return proyeccion ?? Matrix4x4.Perspective (fieldOfView, pixelRect.width / pixelRect.height, nearClipPlane, farClipPlane); }
			set { proyeccion = value; }
		}
		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, -1)) * Matrix4x4.TRS (transform.position, transform.rotation, Vector3.one).inverse; }
		}

		// A plain perspective projection onto the camera's pixel rectangle
		public Vector3 WorldToScreenPoint (Vector3 punto)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (punto - transform.position);
			Rect r = pixelRect;
			float f = r.height * 0.5f / Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3 (r.x + r.width * 0.5f + p.x * f / p.z, r.y + r.height * 0.5f + p.y * f / p.z, p.z);
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity = 1;
		public LightShadows shadows;
	}

	public enum FogMode { Linear, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static Color fogColor, ambientLight;
		public static float fogDensity, fogStartDistance, fogEndDistance;
		public static Material skybox;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine (Vector3 desde, Vector3 hasta) {}
	}

	public class AudioClip : Object { public float length; }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		/// <summary>
		/// isPlaying follows only Play and Stop here. playOnAwake starts nothing, and a finished
		/// non-looping clip leaves it true, unlike Unity.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip sonido, float escala) {}
	}

	public static class AudioListener { public static float volume = 1; }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startSpeed;
	}
}
