/*
 * On a solid collision with a Duck-tagged object, plays its death animation, destroys it after one
 * second and then starts GameManager's countdown.
 */
using UnityEngine;
 
public class ducktectterr : MonoBehaviour {

    
	void Start () {
		
	}
	
	
	void Update () {
		
	}
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Duck")
        {
            other.gameObject.GetComponent<Animation>().Play("groundedDeath", PlayMode.StopAll);
            Invoke("StartCountdown", 1);
            Destroy(other.gameObject, 1);
        }
     
    }
    void StartCountdown()
    {
        GameManager.countdownStarted = true;
    }
}
