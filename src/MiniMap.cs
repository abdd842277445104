/*
 * Sets a small square minimap viewport, centred horizontally near the top of the screen, with both
 * sides sized from screen width.
 */
using UnityEngine;

[System.Serializable]
public class MiniMap : MonoBehaviour
{
	public float height;
	public Camera camara;
	private Rect rect_camera;
	
	public virtual void Start()
	{
		this.rect_camera.width = (Screen.width) * 0.08f;
		this.rect_camera.height = (Screen.width) * 0.08f;
		this.rect_camera.x = (Screen.width / 2) - (this.rect_camera.width / 2);
		// pixelRect y counts from the bottom. With width 1000, the square is 80 px and sits at
		// height minus 128.
		this.rect_camera.y = Screen.height - ((this.rect_camera.width * 1.6f));
		this.camara.pixelRect = rect_camera;
		this.camara.orthographicSize = 150.0f;
		this.camara.farClipPlane = 500.0f;
		this.camara.nearClipPlane = 0.2f;
	}	
}
