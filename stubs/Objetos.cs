// Stand-in for the Unity engine: objects, components, transforms and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Tipo = System.Type;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destruido;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static implicit operator bool (Object o) { return (object)o != null && !o.destruido; }

		public static void Destroy (Object o) { Destroy (o, 0); }
		public static void Destroy (Object o, float t) { if (o is GameObject) Motor.destrucciones.Add (new KeyValuePair<float, GameObject> (Time.time + t, (GameObject)o)); }

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go) go.transform.root.gameObject.persistente = true;
		}

		public static Object Instantiate (Object original) { return Motor.Clonar ((GameObject)original, null, null); }
		public static Object Instantiate (Object original, Vector3 posicion, Quaternion rotacion) { return Motor.Clonar ((GameObject)original, posicion, rotacion); }

	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool activo = true;
		internal bool persistente;
		internal bool en_escena;
		internal readonly List<Component> componentes = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string nombre)
		{
			name = nombre;
			transform = new Transform ();
			transform.gameObject = this;
			componentes.Add (transform);
			Motor.Registrar (this);
		}

		public bool activeSelf { get { return activo; } }
		public bool activeInHierarchy { get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool valor)
		{
			if (valor == activo) return;
			bool antes = activeInHierarchy;
			activo = valor;
			if (antes != activeInHierarchy) Motor.CambioActividad (this, !antes);
		}

		public Component GetComponent (Tipo t) { return componentes.Find (c => t.IsInstanceOfType (c)); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }

		public Component[] GetComponentsInChildren (Tipo t)
		{
			List<Component> lista = new List<Component> ();
			foreach (Transform hijo in transform.Jerarquia ())
				lista.AddRange (hijo.gameObject.componentes.FindAll (c => t.IsInstanceOfType (c)));
			return lista.ToArray ();
		}

		public Component AddComponent (Tipo t)
		{
			Component c = (Component)System.Activator.CreateInstance (t);
			c.gameObject = this;
			componentes.Add (c);
			if (c is MonoBehaviour && en_escena && !Motor.construyendo && activeInHierarchy) Motor.Despertar ((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public static GameObject Find (string nombre) { return Motor.objetos.Find (o => o.name == nombre && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string etiqueta) { return Motor.objetos.Find (o => o.tag == etiqueta && o.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string etiqueta) { return Motor.objetos.FindAll (o => o.tag == etiqueta && o.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent (Tipo t) { return gameObject.GetComponent (t); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component[] GetComponentsInChildren (Tipo t) { return gameObject.GetComponentsInChildren (t); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component
	{
		bool habilitado = true;
		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (value == habilitado) return;
				habilitado = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.despierto && gameObject.activeInHierarchy) Motor.Llamar (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public Coroutine StartCoroutine (IEnumerator rutina)
		{
			Coroutine c = new Coroutine { rutina = rutina, dueno = this };
			if (c.Avanzar ()) Motor.corrutinas.Add (c);
			return c;
		}
		public void StopAllCoroutines () { Motor.corrutinas.RemoveAll (c => c.dueno == this); }
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds (float segundos) { this.segundos = segundos; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator rutina;
		internal MonoBehaviour dueno;
		float hasta;
		int cuadro_espera;

		// Runs to the next yield; false once the routine ends
		internal bool Avanzar ()
		{
			if (!rutina.MoveNext ()) return false;
			WaitForSeconds espera = rutina.Current as WaitForSeconds;
			hasta = espera != null ? Time.time + espera.segundos : Time.time;
			cuadro_espera = Motor.cuadro;
			return true;
		}

		// A frame later at the least, and once scaled time reaches the wait
		internal bool Lista () { return Motor.cuadro > cuadro_espera && Time.time >= hasta - 1e-4f; }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return padre; }
			set
			{
				Vector3 escala = lossyScale; Vector3 pos = position; Quaternion rot = rotation;
				if (padre != null) padre.hijos.Remove (this);
				padre = value;
				if (padre != null) padre.hijos.Add (this);
				position = pos; rotation = rot;
				Vector3 escala_padre = padre != null ? padre.lossyScale : Vector3.one;
				localScale = new Vector3 (escala.x / escala_padre.x, escala.y / escala_padre.y, escala.z / escala_padre.z);
			}
		}
		internal void SetParentLocal (Transform p) { padre = p; p.hijos.Add (this); }
		public Transform root { get { return padre == null ? this : padre.root; } }
		public int childCount { get { return hijos.Count; } }
		public IEnumerator GetEnumerator () { return new List<Transform> (hijos).GetEnumerator (); }

		internal IEnumerable<Transform> Jerarquia ()
		{
			yield return this;
			foreach (Transform h in hijos.ToArray ()) foreach (Transform t in h.Jerarquia ()) yield return t;
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = padre != null ? padre.lossyScale : Vector3.one;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}
		public Vector3 position
		{
			get { return padre != null ? padre.TransformPoint (localPosition) : localPosition; }
			set { localPosition = padre != null ? padre.InverseTransformPoint (value) : value; }
		}
		public Quaternion rotation
		{
			get { return padre != null ? padre.rotation * localRotation : localRotation; }
			set { localRotation = padre != null ? Quaternion.Inverse (padre.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localPosition + localRotation * new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return padre != null ? padre.TransformPoint (local) : local;
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = Quaternion.Inverse (localRotation) * ((padre != null ? padre.InverseTransformPoint (p) : p) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
		public void Rotate (Vector3 angulos) { localRotation = localRotation * Quaternion.Euler (angulos); }
		public void RotateAround (Vector3 punto, Vector3 eje, float angulo)
		{
			Quaternion q = Quaternion.AngleAxis (angulo, eje);
			position = punto + q * (position - punto);
			rotation = q * rotation;
		}
	}

	[System.AttributeUsage (System.AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : System.Attribute {}

	[System.AttributeUsage (System.AttributeTargets.Field)]
	public sealed class RangeAttribute : System.Attribute { public RangeAttribute (float min, float max) {} }
}
