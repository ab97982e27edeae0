/*
 * Flies this object at 2 units per second around the first three Waypointcube points in a loop,
 * turning to face each one.
 */
using UnityEngine;
 
public class movment : MonoBehaviour {
    public GameObject[] Waypointcube;
    int counter;
    float birddistance;
    // Use this for initialization
    void Start () {
        counter = 0;
    }
	
	// Update is called once per frame
	void Update () {
        birddistance = Vector3.Distance(transform.position, Waypointcube[counter].transform.position);
        transform.position = Vector3.MoveTowards(transform.position,Waypointcube[counter].transform.position, 2*Time.deltaTime);
        transform.LookAt(Waypointcube[counter].transform.position);
        if (birddistance < 1)
        {
            counter++;

        }
        // Wraps after the third point, so any entries past index 2 are never used.
        if (counter == 3)
        {
            counter = 0;
        }
    }
}
