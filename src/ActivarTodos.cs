/*
 * Whenever this component is enabled, even in edit mode, it activates every inactive direct child
 * of its object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
[ExecuteInEditMode()]
public class ActivarTodos : MonoBehaviour
{
	public virtual void OnEnable()
	{
		foreach ( Transform objetoHijo in this.transform )
		{
			if ( !objetoHijo.gameObject.activeSelf )
			{
				objetoHijo.gameObject.SetActive(true);
			}
		}
	}
}
