using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loop a civilian walks, in order; Civilian_AI reads it in Start.
/// </summary>
public class Waypoints_Civilians : MonoBehaviour
{
    public List<Transform> waypoints = new List<Transform>();
}
