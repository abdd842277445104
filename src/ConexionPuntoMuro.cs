using UnityEngine;

[System.Serializable]
public class ConexionPuntoMuro : MonoBehaviour
{ // List the waypoint that this waypoint connects to

    /// <summary>
    /// A null next is allowed, but it is logged at load and draws no line.
    /// </summary>
    public  ConexionPuntoMuro next;

    public virtual void Awake()
    {
        // Passing this as context makes clicking the log entry select the waypoint.
        if (!next)
            Debug.Log("This waypoint is not connected, you need to set the next waypoint!", this);
    }

    public virtual void OnDrawGizmos()
    {
        if (next)
        {
            // draw a white gizmo line between each waypoint (for level editing)
            Gizmos.color = Color.white;
            Gizmos.DrawLine(transform.position, next.transform.position);
        }
    }

    /// <summary>
    /// Runs in addition to OnDrawGizmos when selected, drawing blue over the white line.
    /// </summary>
    public virtual void OnDrawGizmosSelected()
    {
        if (next)
        {
            // draw a blue gizmo line between each waypoint (for level editing)
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(transform.position, next.transform.position);
        }
    }
}
