/*
 * Draws an analogue rev counter in the top-right corner with OnGUI. A background texture stays
 * fixed while a needle texture is rotated about the dial's centre, by an angle taken from the
 * player's RPM component.
 */
using UnityEngine;

[System.Serializable]
public class HUDAnalogico : MonoBehaviour
{

    public  Texture2D textura_fondo;

    public  Texture2D textura_aguja;

    public  float angulo;

    public  float porcentaje_size;

    string velocidad;

    string marcha;

    float velocidad_rigidbody;

    Vector2 size_fondo;

    Rect rect_fondo;

    Rect rect_aguja;

    Rect rect_velocidad;

    Rect rect_marcha;

    Vector2 pivot;

    RPM script_rpm;

    public virtual void Start()
    {
        script_rpm = (RPM)(GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(RPM)));
        // The dial is a square sized as a fraction of screen width. With a width of 1280 and a
        // fraction of 0.2 it is 256 px, placed from x 1024.
        size_fondo = new Vector2((Screen.width * porcentaje_size), (Screen.width * porcentaje_size));
        rect_fondo = new Rect((Screen.width - size_fondo.x), 0, size_fondo.x, size_fondo.y);
        rect_aguja = new Rect((Screen.width - size_fondo.x), 0, size_fondo.x, size_fondo.y);
        pivot = new Vector2((rect_aguja.xMin + (rect_aguja.width * 0.5f)), (rect_aguja.yMin + (rect_aguja.height * 0.5f)));
    }

    public virtual void Update()
    {
        // 0.03 degrees per rpm, so 3000 rpm turns the needle 90 degrees.
        angulo = script_rpm.GetRpm() * 0.03f;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(rect_fondo, textura_fondo);
        // The GUI matrix is saved and restored so only the needle is rotated.
        Matrix4x4 saved_matrix = GUI.matrix;
        GUIUtility.RotateAroundPivot(angulo, pivot);
        GUI.DrawTexture(rect_aguja, textura_aguja);
        GUI.matrix = saved_matrix;
    }
}
