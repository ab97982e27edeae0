/*
 * Keeps this object turned toward the Player-tagged object on the horizontal plane only, and when
 * the player walks into its trigger, stops the player's movement and shows the instruction object.
 */
using UnityEngine;
 
public class looakatt : MonoBehaviour {
    Transform player;
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }
	
	
	void Update () {
        transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
    }
    public GameObject instraction;
    public GameObject fadein;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharacterController>().enabled = false;
            other.gameObject.GetComponent<FPSController>().enabled = false ;
            instraction.SetActive(true);
        }
    }
}
