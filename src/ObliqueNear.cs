/*
 * Moves the camera's near clip plane onto a horizontal plane through a given transform by
 * rebuilding the projection matrix before each cull.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;
	// Builds a projection matrix whose near plane is the given clip plane.
	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		// Takes the clip-space corner picked by the plane's signs and maps it back to camera space
		// with the inverse projection.
		Vector4 q = projection.inverse * new Vector4(
			Mathf.Sign(clipPlane.x),
			Mathf.Sign(clipPlane.y),
			1,
			1
		);
		// Scales the plane so that this corner stays on the far plane, which keeps depth usable.
		Vector4 c = clipPlane * (2.0f / (Vector4.Dot(clipPlane, q)));
		// third row = clip plane - fourth row
		projection[2] = c.x - projection[3];
		// Matrix4x4 indices are column-major, so 2, 6, 10 and 14 are the four entries of the third
		// row.
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];
		return projection;
	}
	
	public virtual void OnPreCull()
	{
		Matrix4x4 projection = camera.projectionMatrix;
		Matrix4x4 worldToCamera = camera.worldToCameraMatrix;
		Vector3 planePosition = worldToCamera.MultiplyPoint(this.plane.position);
		// The normal is world down, so only geometry below the plane's height is kept.
		Vector3 planeNormal = worldToCamera.MultiplyVector(-Vector3.up);
		planeNormal.Normalize();
		Vector4 clipPlane = planeNormal;
		// This w makes the plane pass through the transform's camera-space position.
		clipPlane.w = -Vector3.Dot(planeNormal, planePosition);
		camera.projectionMatrix = this.CalculateObliqueMatrix(projection, clipPlane);
	}
}
