using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Runs an enemy along its waypoints once, then stops facing the player and shooting.
/// </summary>
public class Patrol_AI : MonoBehaviour
{
    int destPoint = 0;
    NavMeshAgent agent;
    public Waypoints_AI path;
    List<Transform> points = new List<Transform>();
    Animator animator;
    public Transform player;
    // Use this for initialization
    void Start()
    {
        // path must be assigned before Start, since its waypoints are read here.
        points = path.waypoints;
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        GotoNextPoint();
    }
    void GotoNextPoint()
    {
        // The route is walked only once; past the last point no new destination is set.
        if (points.Count == 0 || destPoint >= points.Count)
        {
            return;
        }
        
        agent.destination = points[destPoint].position;
        // destPoint counts points already sent, so it reaches points.Count after the last
        // waypoint is given.
        destPoint++;
    }
    // Update is called once per frame
    void Update()
    {
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {
            // Until every waypoint has been sent it keeps running; then it stops and shoots.
            if (destPoint < points.Count)
            {
                animator.SetBool("isRunning", true);
                animator.SetBool("isShooting", false);
           
                GotoNextPoint();
            }
            else
            {
                // Faces the player every frame while it stands and shoots.
                transform.LookAt(player);
                animator.SetBool("isShooting", true);
                animator.SetBool("isRunning", false);
            }
        }
    }
}
