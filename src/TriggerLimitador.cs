/*
 * Ends the race when the object tagged Player enters this trigger, unless GameLogic already
 * reports the race finished.
 */
using UnityEngine;

[System.Serializable]
public class TriggerLimitador : MonoBehaviour
{

	private GameLogic script_gamelogic;
	
	// Use this for initialization
	public virtual void Start()
	{
		// Needs a scene object named GameLogic carrying a GameLogic component.
		script_gamelogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.tag == "Player") && (!script_gamelogic.GetFinalCarrera())) {
			StartCoroutine(script_gamelogic.FinalCarrera(true));
		}
	}
}
