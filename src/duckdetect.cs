/*
 * When a Duck-tagged object enters this trigger, freezes its Rigidbody, plays its death animation,
 * spawns the splash effect at its position and destroys it a second later, starting GameManager's
 * level countdown.
 */
using UnityEngine;
 
public class duckdetect : MonoBehaviour {

    
	void Start () {
		
	}
	
	
	void Update () {
		
	}
    public GameObject watersplash;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Duck")
        {
            GameManager.countdownStarted = true;
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            other.gameObject.GetComponent<Animation>().Play("groundedDeath", PlayMode.StopAll);
            watersplash =  Instantiate(watersplash, other.gameObject.transform.position,other.gameObject.transform.rotation);
            Invoke("StartCountdown", 1);
            Destroy(other.gameObject, 1);
        }
     
    } 
    void StartCountdown()
    {
        GameManager.countdownStarted = true;
    }
}
