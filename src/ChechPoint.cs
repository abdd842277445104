/*
 * A checkpoint trigger that switches itself off once the car with tag tag_coche enters it. For the
 * player it also bumps a shared global counter and asks GestionCheckPoints to activate the next
 * checkpoint.
 */
using UnityEngine;

[System.Serializable]
public class ChechPoint : MonoBehaviour
{

    Collider col;

    public  string tag_coche;

    GestionCheckPoints script_gestion_check_points;

    GameLogic script_gamelogic;

    public virtual void Start()
    {
        script_gestion_check_points = (GestionCheckPoints)(GameObject.Find("GestionCheckPoints").GetComponent(typeof(GestionCheckPoints)));
        script_gamelogic = (GameLogic)(GameObject.Find("GameLogic").GetComponent(typeof(GameLogic)));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == tag_coche)
        {
            if (tag_coche == "Player")
            {
                VariablesGlobales.variable_contador_checkpoints++;
                // Counts of 1 and 2 activate a further checkpoint; from 3 on, none is activated.
                if (VariablesGlobales.variable_contador_checkpoints < 3)
                {
                    script_gestion_check_points.ActivarSiguienteCheckPoint();
                }
            }
            gameObject.SetActive(false);
        }
    }
}
