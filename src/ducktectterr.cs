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
            Invoke("booldely", 1);
            Destroy(other.gameObject, 1);
        }
     
    }
    void booldely()
    {
        GameManager.onceagin = true;
    }
}
