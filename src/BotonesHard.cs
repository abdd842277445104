using UnityEngine;

[System.Serializable]
public class BotonesHard : MonoBehaviour
{

    public virtual void Start()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("BotonesHard");
        // A copy brought in by a reloaded scene removes itself, so the persisted one stays.
        if (objs.Length > 1)
        {
            Object.Destroy(gameObject);
        }
        Object.DontDestroyOnLoad(gameObject);
    }

    public virtual void Update()
    {
        // Quit takes priority; Escape returns to the main menu only when neither quit key is held.
        if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu))
        {
            Application.Quit();
        }
        else
        {
            if ((Input.GetKey(KeyCode.Escape)))
            {
                // Leaving a race this way restores time and the menu music, as the pause menu's way out does
                Time.timeScale = 1;
                VariablesGlobales.reproducir_musica = true;
                Application.LoadLevel("MENU_PRINCIPAL");
            }
        }
    }
}
