/*
 * Sets the attached GUIText to the loading text from TextoJuego.cargando.
 */
using UnityEngine;

[System.Serializable]
public class GUILoading : MonoBehaviour
{

    public virtual void Start()
    {
        guiText.text = TextoJuego.cargando;
    }
}
