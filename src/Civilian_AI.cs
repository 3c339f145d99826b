/*
 * Sends the NavMeshAgent to each waypoint of path in turn and loops back to the first one without
 * end.
 */
using System.Collections.Generic;
using UnityEngine;

public class Civilian_AI : MonoBehaviour
{
    private int destPoint = 0;    
    private NavMeshAgent agent;
    public Waypoints_Civilians path;
    List<Transform> points = new List<Transform>();
    // Use this for initialization
    void Start()
    {
        points = path.waypoints;
        agent = GetComponent<NavMeshAgent>();
        GotoNextPoint();
    }
    void GotoNextPoint()
    {
        if (points.Count == 0)
        {
            return;
        }
        agent.destination = points[destPoint].position;
        // The index wraps around: with 3 points, destPoint goes 0, 1, 2 and then back to 0.
        destPoint = (destPoint + 1) % points.Count;
    }
    // Update is called once per frame
    void Update()
    {
        // pathPending is checked so that a route still being computed is not mistaken for arrival.
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {
            GotoNextPoint();
        }
    }
}
