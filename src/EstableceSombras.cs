using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Component with no behaviour.
/// </summary>
[Serializable]
public class EstableceSombras : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
