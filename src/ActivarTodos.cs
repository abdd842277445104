using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Activates every direct child each time this object is enabled, also in the editor.
/// </summary>
[Serializable]
[ExecuteInEditMode()]
public class ActivarTodos : MonoBehaviour
{
	public virtual void OnEnable()
	{
		Transform objetoHijo;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
		while ( enumerator.MoveNext() )
		{
			object current = enumerator.Current;
			if ( !(current is Transform) )
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			objetoHijo = (Transform)current;
			// Only inactive children are switched on; grandchildren keep their own active state.
			if ( !objetoHijo.gameObject.activeSelf )
			{
				objetoHijo.gameObject.SetActive(true);
				UnityRuntimeServices.Update(enumerator, objetoHijo);
			}
		}
	}

	public virtual void Main()
	{
	}
}
