using UnityEngine;

/// <summary>
/// Runs in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode ()]
public class ReconectarPrefab : MonoBehaviour {

	public GameObject prefab_sustitucion ;
	private GameObject clone ;

	// Use this for initialization
	void Start () {
		}
	
}
