/*
 * Eases the intro camera toward each direction point in turn while facing target, with a
 * self-restarting coroutine advancing the point every five seconds; okbtn swaps which linked
 * objects are active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camra : MonoBehaviour {
    public GameObject[] direction;
    public GameObject target;
    int counter;
    public GameObject obj1;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5; 
    public GameObject levels;
    void Start () {
        counter = 0;
        levels.transform.GetChild(MenuManager.levelselectionnumber-1).gameObject.SetActive(true);
        StartCoroutine("MoveToNextPoint", 5f );
	}
	void Update () {
        // counter keeps rising past 5 because the coroutine never stops, so this bound ends the
        // movement and keeps the index within direction[0..4].
        if (counter < 5)
        {
            transform.position = Vector3.Lerp(transform.position, direction[counter].transform.position,1*Time.deltaTime);
            transform.LookAt(target.transform.position);
            
        }
    }
    IEnumerator MoveToNextPoint()
    {
        counter++;
        yield return new WaitForSeconds(5f);
        StopCoroutine("MoveToNextPoint");
        StartCoroutine("MoveToNextPoint", 5f);
    }

    public void okbtn()
    {
        obj1.SetActive(true);
        obj4.SetActive(true);
        obj5.SetActive(true);
        obj2.SetActive(false);
        obj3.SetActive(false);
    }
}
