/*
 * Respawns this object seven seconds after the player first enters its trigger. A disabled copy is
 * made at the starting position at once, then enabled as the original is destroyed.
 */
using UnityEngine;
using System.Collections;

public class InstantiateBarrel : MonoBehaviour
{
    private GameObject obj;
    private Vector3 pos;
    public  bool isDestroy;
    bool objectcreated = true;
    private void Awake()
    {
        objectcreated = true;
    }
    void Start () {
        obj = gameObject;
        pos = transform.position;
        }
	
	void OnTriggerEnter (Collider  col) {
		if(col.transform.tag =="Player" && objectcreated)
		   {
            StartCoroutine(waittoLoad());
            // Cleared so that further entries during the wait don't start more copies.
            objectcreated = false;
           }
		
	}
	IEnumerator waittoLoad() {
		
		
		GameObject clone = (GameObject)Instantiate(obj, pos, Quaternion.identity);
		clone.SetActive(false);
		yield return new WaitForSeconds(7);
     
		clone.SetActive(true);
		Destroy(gameObject);
	}
}
