using System;
using UnityEngine;

/// <summary>
/// Keeps this object over the tagged target in x and z and matches its yaw, while keeping its own
/// height and x/z tilt.
/// </summary>
[System.Serializable]
public class ObjetoMiniMap : MonoBehaviour
{
	public String TagObjetivo;//GUARDA EL NOMBRE DEL TAG DEL OBJETO OBJETIVO
	private GameObject Target;//GUARDA EL GAMEOBJECT OBJETIVO
	private bool SeguirObjetivo;//ACTIVA O DESACTIVA EL ESGUIMIENTO DEL OBJETO
	
	// Use this for initialization
	public virtual void Start()
	{
		this.SeguirObjetivo = true;
		// If no object has this tag, Target is null and the lines that follow throw.
		this.Target = GameObject.FindGameObjectWithTag(TagObjetivo);
		this.transform.position = new Vector3(this.Target.transform.position.x, this.transform.position.y, this.Target.transform.position.z);
		this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.Target.transform.eulerAngles.y, this.transform.eulerAngles.z);
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		//SI FOLOW ESTA ACTIVADO EL OBJETO SIGUE AL TARGET
		if (this.SeguirObjetivo) {
			this.transform.position = new Vector3(this.Target.transform.position.x, this.transform.position.y, this.Target.transform.position.z);
			this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.Target.transform.eulerAngles.y, this.transform.eulerAngles.z);
		}
	}
}
