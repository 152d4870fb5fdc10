/*
 * Shows the assigned cube when this object collides, then hides it again two seconds later.
 */
using UnityEngine;
using System.Collections;

public class star : MonoBehaviour {
	public GameObject cube;

	// Use this for initialization
	void Start () {
		cube.SetActive (false);
	}

	void OnCollisionEnter (Collision collision) 
	{
		cube.SetActive (true);
		StartCoroutine (wait());
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(2);	 
		cube.SetActive (false);
	}

}
