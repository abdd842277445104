using System;
using UnityEngine;

/// <summary>
/// Chase camera that stays altura above the target and distancia behind it along the camera's own
/// facing.
/// </summary>
[Serializable]
public class CamaraCarSmooth : MonoBehaviour
{
	public GameObject target;

	public float distancia;
	public float altura;
	public float smooth_elevacion;
	public float smooth_rotacion;
	public float smooth_distancia;

	private float smooth_rotacion_inicial;
	private float velocidad_rigidbody_target;
	private Vector3 vector_distancia;
	private float diferencia_angulos_camara_target;
	private float variacion_giro_target_frame;
	private float giro_frame_anterior;
	public float aux;

	public CamaraCarSmooth()
	{
		// Runs before the Inspector values are applied, so this takes the field's default rather
		// than the value set in the scene.
		this.smooth_rotacion_inicial = this.smooth_rotacion;
	}

	public virtual void Start()
	{
		// Requires an object tagged "Player" that has a Rigidbody, which FixedUpdate reads.
		this.target = GameObject.FindGameObjectWithTag("Player");
		Vector3 angulos = this.transform.eulerAngles;
		angulos.y = this.target.transform.eulerAngles.y;
		this.transform.eulerAngles = angulos;
	}

	public virtual void SetAltura(float a) { this.altura = a; }
	public virtual void SetDistancia(float d) { this.distancia = d; }
	public virtual void SetTarget(GameObject t) { this.target = t; }

	public virtual void FixedUpdate()
	{
		// Without a target the camera stays where it is
		if (!this.target) return;
		this.velocidad_rigidbody_target = this.target.rigidbody.velocity.magnitude;
	}

	public virtual void LateUpdate()
	{
		if (!this.target) return;
		this.diferencia_angulos_camara_target = Mathf.Abs(Mathf.DeltaAngle(this.transform.eulerAngles.y, this.target.transform.eulerAngles.y));
		// The blend factor grows with the size of the yaw gap in degrees, the short way round, and
		// with frame time, so a larger gap turns the camera faster to either side.
		this.aux = this.diferencia_angulos_camara_target * Time.deltaTime * 100 * this.smooth_rotacion;
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this.target.transform.rotation, this.aux);
		this.transform.position = new Vector3(this.target.transform.position.x, this.target.transform.position.y + this.altura, this.target.transform.position.z);
		// Distance is applied after rotating, so the offset follows the new orientation.
		this.transform.position = this.transform.position - this.transform.rotation * Vector3.forward * this.distancia;
	}

	public virtual Quaternion GiroSmoothMantis(Quaternion origen, Quaternion destino, float smooth)
	{
		Quaternion q = new Quaternion();
		return q;
	}
}
