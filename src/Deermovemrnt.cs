/*
 * Moves a deer through three waypoints with a NavMeshAgent, idling for 15 seconds once it reaches
 * the second and running to the third once shotFired is set.
 */
using UnityEngine;
using UnityEngine.AI;
public class Deermovemrnt : MonoBehaviour {
    NavMeshAgent mynavmesh;
    public GameObject[] deerwayout;
    public int waypointcounter;
    public float dectdistance;
    /// <summary>
    /// Static, so it is shared by every deer; GameManager clears it in Start and sets it on each
    /// Shooting button press.
    /// </summary>
    public static bool shotFired;
    bool idleStarted;
    float waypointDistance;
    Animation deeranimation;
    public string generaidelanim;
    void Start () {
        mynavmesh = GetComponent<NavMeshAgent>();
        deeranimation = GetComponent<Animation>();
    }
	void Update () {
        if (waypointcounter < 3)
        {
            waypointDistance = Vector3.Distance(transform.position, deerwayout[waypointcounter].transform.position);
            mynavmesh.SetDestination(deerwayout[waypointcounter].transform.position);
            transform.LookAt(deerwayout[waypointcounter].transform.position);
            if (waypointDistance <= dectdistance && !shotFired && waypointcounter < 3)
            {
                waypointcounter++;
            }
        }
        if (shotFired)
        {
            // Reset every frame while shotFired holds, and the increment above is blocked, so a
            // shot deer keeps heading for deerwayout[2].
            waypointcounter = 2; 
            deeranimation.Play("run", PlayMode.StopAll);
            mynavmesh.speed = 3;
        }
        if (waypointcounter == 1 && !idleStarted && !shotFired)
        {
            mynavmesh.speed = 0;
            deeranimation.Play(generaidelanim, PlayMode.StopAll);
            Invoke("DeerWalk", 15);
            idleStarted = true;
        }
    }
    void DeerWalk()
    {
        mynavmesh.speed = 1; 
        deeranimation.Play("walk", PlayMode.StopAll);
        idleStarted = true;
    }
}
