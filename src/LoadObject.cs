/*
 * Five seconds after a player collision, destroys this object and clones it at the position
 * recorded in Start.
 */
using UnityEngine;
using System.Collections;

public class LoadObject : MonoBehaviour {

    private Vector3 pos;
    private GameObject obj;
	void Start () {
        
        pos = transform.position;
        obj = gameObject;
		}
	
    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Player")
        {
        	Debug.Log("collider");
            StartCoroutine(waittoLoad());
        }

    }

    IEnumerator waittoLoad()
    {
        
        yield return new WaitForSeconds(5);
        // Destroy takes effect at the end of the frame, so the object can still be cloned on the
        // next line.
        Destroy(gameObject);
        Instantiate(obj,pos,Quaternion.identity);
    }
}
