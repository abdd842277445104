/*
 * Once at start, sets the attached GUIText's y offset to the vertical middle of fondo_guitexture's
 * inset. For example, an inset y of 100 and a height of 40 give 120.
 */
using UnityEngine;

[System.Serializable]
public class PosicionadorGUITextRelativoFondo : MonoBehaviour
{

    public  GUITexture fondo_guitexture;

    public virtual void Start()
    {
        Vector2 offset_texto = guiText.pixelOffset;
        offset_texto.y = fondo_guitexture.pixelInset.y + (fondo_guitexture.pixelInset.height / 2);
        guiText.pixelOffset = offset_texto;
    }
}
