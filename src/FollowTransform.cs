/*
 * Each frame, copies a target's position onto this object and, when faceForward is set, the
 * target's forward direction too.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward = false;

	private Transform thisTransform;
	
	void Start ()
	{
		thisTransform = transform;
	}

	void Update ()
	{
		thisTransform.position = targetTransform.position;

		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
