using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The route a patrolling enemy runs, in order; Patrol_AI reads it in Start.
/// </summary>
public class Waypoints_AI : MonoBehaviour
{
    public List<Transform> waypoints = new List<Transform>();
}
