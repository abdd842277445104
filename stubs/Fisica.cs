// Stand-in for the Unity engine: colliders, raycasts, a plain step for wheeled bodies, triggers and collisions.
using System.Collections.Generic;
using Par = System.Collections.Generic.KeyValuePair<UnityEngine.Collider, UnityEngine.Collider>;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal Vector3 centro { get { return transform.TransformPoint (Centro ()); } }
		internal virtual Vector3 Centro () { return Vector3.zero; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Centro () { return center; }
		internal Vector3 medio { get { Vector3 e = transform.lossyScale; return new Vector3 (Mathf.Abs (size.x * e.x), Mathf.Abs (size.y * e.y), Mathf.Abs (size.z * e.z)) * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Centro () { return center; }
		internal float radio { get { Vector3 e = transform.lossyScale; return radius * Mathf.Max (Mathf.Abs (e.x), Mathf.Max (Mathf.Abs (e.y), Mathf.Abs (e.z))); } }
	}

	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
	public struct WheelHit { public Collider collider; public Vector3 point; public float sidewaysSlip, forwardSlip; }

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.1f;
		public float motorTorque, brakeTorque, steerAngle;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
		public float rpm { get; internal set; }
		internal WheelHit contacto;
		internal bool en_suelo;
		internal override Vector3 Centro () { return center; }
		public bool GetGroundHit (out WheelHit hit) { hit = contacto; return en_suelo; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float mass = 1;
		public Vector3 centerOfMass;
		internal Vector3 fuerza;
		public void AddForce (Vector3 f) { fuerza += f; }
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origen, Vector3 direccion, out RaycastHit hit, float distancia)
		{
			// Trigger colliders are skipped here, unlike Unity, where with default settings a
			// raycast also hits triggers.
			return Fisica.Rayo (origen, direccion, distancia, null, Fisica.Colisionadores (), out hit);
		}
	}

	// The engine's plain physics: grip in the wheels, no tilt, a stop at each solid
	public static class Fisica
	{
		const float agarre = 10, retroceso = 2;
		static HashSet<Par> disparos = new HashSet<Par> ();
		static HashSet<Par> contactos = new HashSet<Par> ();

		internal static void Reiniciar () { disparos.Clear (); contactos.Clear (); }

		internal static List<Collider> Colisionadores ()
		{
			List<Collider> lista = new List<Collider> ();
			foreach (GameObject o in Motor.objetos)
				if (o.activeInHierarchy)
					foreach (Component c in o.componentes)
						if (c is Collider && !(c is WheelCollider) && ((Collider)c).enabled) lista.Add ((Collider)c);
			return lista;
		}

		internal static bool Rayo (Vector3 origen, Vector3 dir, float distancia, HashSet<Transform> excluir, List<Collider> colisionadores, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			hit.distance = float.MaxValue;
			dir = dir.normalized;
			foreach (Collider c in colisionadores)
			{
				if (c.isTrigger || (excluir != null && excluir.Contains (c.transform))) continue;
				float d = Distancia (c, origen, dir);
				if (d >= 0 && d <= distancia && d < hit.distance) { hit.distance = d; hit.collider = c; hit.point = origen + dir * d; }
			}
			return hit.collider != null;
		}

		// Distance along the ray to the collider, -1 when missed
		static float Distancia (Collider c, Vector3 o, Vector3 d)
		{
			Vector3 centro = c.centro;
			if (c is SphereCollider)
			{
				float r = ((SphereCollider)c).radio;
				Vector3 m = o - centro;
				float b = Vector3.Dot (m, d), k = Vector3.Dot (m, m) - r * r;
				if (k > 0 && b > 0) return -1;
				float disc = b * b - k;
				// A ray starting inside the sphere hits at distance 0, and the box case below does
				// the same. In Unity a ray does not detect a collider that its origin is inside.
				return disc < 0 ? -1 : Mathf.Max (0, -b - Mathf.Sqrt (disc));
			}
			Vector3 h = ((BoxCollider)c).medio;
			Vector3[] ejes = Ejes (c);
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float p = Vector3.Dot (centro - o, ejes[i]), f = Vector3.Dot (d, ejes[i]), e = i == 0 ? h.x : i == 1 ? h.y : h.z;
				if (Mathf.Abs (f) < 1e-6f) { if (Mathf.Abs (p) > e) return -1; continue; }
				float t1 = (p + e) / f, t2 = (p - e) / f;
				tmin = Mathf.Max (tmin, Mathf.Min (t1, t2));
				tmax = Mathf.Min (tmax, Mathf.Max (t1, t2));
				if (tmin > tmax) return -1;
			}
			return tmin;
		}

		static Vector3[] Ejes (Collider c)
		{
			Quaternion q = c.transform.rotation;
			return new Vector3[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward };
		}

		static float Radio (Collider c) { return c is SphereCollider ? ((SphereCollider)c).radio : ((BoxCollider)c).medio.magnitude; }

		static float Proyeccion (Collider c, Vector3[] ejes, Vector3 eje)
		{
			Vector3 h = ((BoxCollider)c).medio;
			return h.x * Mathf.Abs (Vector3.Dot (ejes[0], eje)) + h.y * Mathf.Abs (Vector3.Dot (ejes[1], eje)) + h.z * Mathf.Abs (Vector3.Dot (ejes[2], eje));
		}

		static Vector3 PuntoMasCercano (BoxCollider c, Vector3 p)
		{
			Vector3 h = c.medio, centro = c.centro, r = centro;
			Vector3[] ejes = Ejes (c);
			r += ejes[0] * Mathf.Clamp (Vector3.Dot (p - centro, ejes[0]), -h.x, h.x);
			r += ejes[1] * Mathf.Clamp (Vector3.Dot (p - centro, ejes[1]), -h.y, h.y);
			r += ejes[2] * Mathf.Clamp (Vector3.Dot (p - centro, ejes[2]), -h.z, h.z);
			return r;
		}

		static bool Solapan (Collider a, Collider b)
		{
			if ((a.centro - b.centro).magnitude > Radio (a) + Radio (b)) return false;
			if (a is SphereCollider && b is SphereCollider) return true;
			if (a is SphereCollider) { Collider x = a; a = b; b = x; }
			if (b is SphereCollider) return (PuntoMasCercano ((BoxCollider)a, b.centro) - b.centro).magnitude <= ((SphereCollider)b).radio;
			// Separating axes of two boxes
			Vector3[] ea = Ejes (a), eb = Ejes (b);
			List<Vector3> ejes = new List<Vector3> (ea);
			ejes.AddRange (eb);
			foreach (Vector3 u in ea) foreach (Vector3 v in eb) { Vector3 x = Vector3.Cross (u, v); if (x.sqrMagnitude > 1e-6f) ejes.Add (x.normalized); }
			Vector3 distancia = b.centro - a.centro;
			foreach (Vector3 eje in ejes)
				if (Mathf.Abs (Vector3.Dot (distancia, eje)) > Proyeccion (a, ea, eje) + Proyeccion (b, eb, eje)) return false;
			return true;
		}

		static void Avisar (GameObject o, string mensaje, object arg)
		{
			if (!o.activeInHierarchy) return;
			foreach (Component c in o.componentes.ToArray ())
			{
				MonoBehaviour b = c as MonoBehaviour;
				// Disabled behaviours get no message here, unlike Unity, which also sends trigger
				// and collision messages to disabled MonoBehaviours.
				if (b != null && b.despierto && b.enabled) Motor.Llamar (b, mensaje, arg);
			}
		}

		internal static void Paso (float dt)
		{
			List<Rigidbody> cuerpos = new List<Rigidbody> ();
			foreach (GameObject o in Motor.objetos)
				if (o.activeInHierarchy && o.rigidbody != null) cuerpos.Add (o.rigidbody);
			// The scene's colliders, read once for the whole step
			List<Collider> todos = Colisionadores ();
			HashSet<Par> nuevos_contactos = new HashSet<Par> ();
			foreach (Rigidbody rb in cuerpos) Mover (rb, dt, todos, nuevos_contactos);
			contactos = nuevos_contactos;

			// Triggers between each body's colliders and the rest
			HashSet<Par> actuales = new HashSet<Par> ();
			foreach (Rigidbody rb in cuerpos)
			{
				HashSet<Transform> propios = new HashSet<Transform> (rb.transform.Jerarquia ());
				actuales.UnionWith (Pares (propios, todos, (a, b) => a.isTrigger || b.isTrigger));
			}
			foreach (Par p in actuales)
			{
				string mensaje = disparos.Contains (p) ? "OnTriggerStay" : "OnTriggerEnter";
				Avisar (p.Value.gameObject, mensaje, p.Key);
				Avisar (p.Key.gameObject, mensaje, p.Value);
			}
			foreach (Par p in disparos)
				if (!actuales.Contains (p)) { Avisar (p.Value.gameObject, "OnTriggerExit", p.Key); Avisar (p.Key.gameObject, "OnTriggerExit", p.Value); }
			disparos = actuales;
		}

		// A body moves only on its wheels: drive, brakes, steering and grip, then the stop at solids
		static void Mover (Rigidbody rb, float dt, List<Collider> todos, HashSet<Par> nuevos_contactos)
		{
			Transform t = rb.transform;
			List<WheelCollider> ruedas = new List<WheelCollider> ();
			foreach (Component c in rb.GetComponentsInChildren (typeof(WheelCollider))) if (c.gameObject.activeInHierarchy) ruedas.Add ((WheelCollider)c);
			// A rigidbody with no active wheel collider is neither moved nor pulled by gravity
			// here, and forces added to it stay in fuerza, unlike Unity.
			if (ruedas.Count == 0) return;
			HashSet<Transform> propios = new HashSet<Transform> (t.Jerarquia ());
			Vector3 pos0 = t.position;
			Quaternion rot0 = t.rotation;
			Vector3 vel = rb.velocity;
			HashSet<Collider> suelo = new HashSet<Collider> ();
			float altura = 0, traccion = 0, freno = 0, giro = 0, grip = 0, z_del = 0, z_tra = 0, omega = 0;
			int apoyos = 0, delanteras = 0;
			foreach (WheelCollider w in ruedas)
			{
				Vector3 centro = w.centro, arriba = w.transform.up;
				RaycastHit hit;
				w.en_suelo = Rayo (centro + arriba * w.radius, -arriba, w.suspensionDistance + 2 * w.radius, propios, todos, out hit);
				float z = t.InverseTransformPoint (centro).z;
				if (z > 0) { delanteras++; z_del += z; giro += w.steerAngle; } else z_tra += z;
				if (!w.en_suelo) continue;
				w.contacto = new WheelHit { collider = hit.collider, point = hit.point };
				suelo.Add (hit.collider);
				apoyos++;
				altura += hit.point.y + w.radius + w.suspensionDistance * 0.5f - (centro.y - pos0.y);
				traccion += w.motorTorque / w.radius * w.forwardFriction.stiffness;
				freno += w.brakeTorque / w.radius;
				grip += w.sidewaysFriction.stiffness;
			}
			if (apoyos > 0)
			{
				Vector3 delante = t.forward, derecha = t.right;
				float vf = Vector3.Dot (vel, delante), vl = Vector3.Dot (vel, derecha);
				vf += traccion / rb.mass * dt;
				float dv = freno / rb.mass * dt;
				vf = vf > 0 ? Mathf.Max (0, vf - dv) : Mathf.Min (0, vf + dv);
				float batalla = z_del / Mathf.Max (1, delanteras) - z_tra / Mathf.Max (1, ruedas.Count - delanteras);
				if (delanteras > 0 && batalla > 0) omega = vf * Mathf.Tan (giro / delanteras * Mathf.Deg2Rad) / batalla;
				vl *= Mathf.Max (0, 1 - grip / apoyos * agarre * dt);
				vel = delante * vf + derecha * vl;
				t.rotation = Quaternion.Euler (0, t.eulerAngles.y + omega * Mathf.Rad2Deg * dt, 0);
				t.position = new Vector3 (pos0.x, altura / apoyos, pos0.z);
			}
			else vel.y -= 9.81f * dt;
			vel += rb.fuerza / rb.mass * dt;
			rb.fuerza = Vector3.zero;
			vel *= Mathf.Max (0, 1 - rb.drag * dt);
			t.position += vel * dt;
			rb.velocity = vel;
			foreach (WheelCollider w in ruedas)
			{
				Quaternion q = t.rotation * Quaternion.Euler (0, w.steerAngle, 0);
				w.rpm = Vector3.Dot (vel, q * Vector3.forward) / (2 * Mathf.PI * w.radius) * 60;
				// Sideways slip here is the body's velocity along the wheel's right axis, not a
				// value from Unity's tire friction model.
				w.contacto.sidewaysSlip = Vector3.Dot (vel, q * Vector3.right);
			}

			// A solid in the way stops the body a short way back from it, against its travel and keeping
			// its heading, so that the steered wheels can take it off; never inside a solid: else away
			// from the solid, else where it was, and else with the heading from before the step
			List<Par> choques = Choques (propios, todos, suelo);
			if (choques.Count == 0) return;
			Quaternion rumbo = t.rotation;
			Collider solido = choques[0].Value;
			Vector3 propio = choques[0].Key.centro, cerca = solido is BoxCollider ? PuntoMasCercano ((BoxCollider)solido, propio) : solido.centro;
			Vector3[] atras = { -Plano (vel) * retroceso, Plano (propio - cerca) * retroceso, Vector3.zero };
			for (int i = 0; i < 6; i++)
			{
				t.rotation = i < 3 ? rumbo : rot0;
				t.position = pos0 + atras[i % 3];
				if (Choques (propios, todos, suelo).Count == 0) break;
			}
			foreach (Par p in choques)
			{
				nuevos_contactos.Add (p);
				if (contactos.Contains (p)) continue;
				// Only OnCollisionEnter is sent here; unlike Unity, no OnCollisionStay or
				// OnCollisionExit follows.
				Avisar (p.Key.gameObject, "OnCollisionEnter", new Collision { collider = p.Value });
				Avisar (p.Value.gameObject, "OnCollisionEnter", new Collision { collider = p.Key });
			}
			rb.velocity = Vector3.zero;
		}

		static Vector3 Plano (Vector3 v) { return new Vector3 (v.x, 0, v.z).normalized; }

		static List<Par> Choques (HashSet<Transform> propios, List<Collider> todos, HashSet<Collider> suelo)
		{
			return Pares (propios, todos, (a, b) => !a.isTrigger && !b.isTrigger && !suelo.Contains (b));
		}

		// Each of the body's colliders with each other collider that overlaps it and passes the filter
		static List<Par> Pares (HashSet<Transform> propios, List<Collider> todos, System.Func<Collider, Collider, bool> filtro)
		{
			List<Par> pares = new List<Par> ();
			foreach (Collider a in todos)
				if (propios.Contains (a.transform))
					foreach (Collider b in todos)
						if (!propios.Contains (b.transform) && filtro (a, b) && Solapan (a, b)) pares.Add (new Par (a, b));
			return pares;
		}
	}
}
