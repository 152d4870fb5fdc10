/*
 * Moves the object forward along its own facing at 2.5 units per second until it is within 1 unit
 * of target, then switches the four dog models in playerTarget from walk to idle animations. Each
 * model is matched by name, except slot 0 while walking, which is matched by the Player tag. Clip
 * names differ per model. Everything runs only while number is 1.
 */
using UnityEngine;

public class dogmove : MonoBehaviour {
	public Transform target, target2;
	public GameObject[] playerTarget;

	private float distance;
	private float moveSpeed = 2.5f;	
	private float number = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (number == 1) {
			// Movement is along transform.forward rather than toward target, so arriving depends
			// on the object already facing target.
			distance = (target.position - transform.position).magnitude;
			if (distance > 1f) {
				// This scales by Time.deltaTime, so at 60 fps each frame adds about 2.5/60 ≈ 0.042
				// units.
				transform.position += transform.forward * moveSpeed * Time.deltaTime;

				// Play does not rewind a clip that is already playing, so calling it every frame
				// keeps the walk looping rather than restarting it.
				if (playerTarget [0].transform.tag == "Player") {
					playerTarget [0].gameObject.GetComponent<Animation> () ["walk"].speed = 1f;
					playerTarget [0].gameObject.GetComponent<Animation> ().Play ("walk");
				}
				if (playerTarget [1].transform.name == "DobermannLP") {
					playerTarget [1].gameObject.GetComponent<Animation> () ["Walk"].speed = 1f;
					playerTarget [1].gameObject.GetComponent<Animation> ().Play ("Walk");
				}
				if (playerTarget [2].transform.name == "DalmatianLP") {
					playerTarget [2].gameObject.GetComponent<Animation> () ["Walk"].speed = 1f;
					playerTarget [2].gameObject.GetComponent<Animation> ().Play ("Walk");
				}
				if (playerTarget [3].transform.name == "Buldog_LowPoly") {
					playerTarget [3].gameObject.GetComponent<Animation> () ["Walk"].speed = 1f;
					playerTarget [3].gameObject.GetComponent<Animation> ().Play ("Walk");
				}

			} else {
				if (playerTarget [0].transform.name == "GermanShepherd") {
					playerTarget [0].gameObject.GetComponent<Animation> () ["idle1"].speed = 1f;
					playerTarget [0].gameObject.GetComponent<Animation> ().Play ("idle1");
				}
				if (playerTarget [1].transform.name == "DobermannLP") {
					playerTarget [1].gameObject.GetComponent<Animation> () ["Idle"].speed = 1f;
					playerTarget [1].gameObject.GetComponent<Animation> ().Play ("Idle");
				}
				if (playerTarget [2].transform.name == "DalmatianLP") {
					playerTarget [2].gameObject.GetComponent<Animation> () ["Idled"].speed = 1f;
					playerTarget [2].gameObject.GetComponent<Animation> ().Play ("Idled");
				}
				if (playerTarget [3].transform.name == "Buldog_LowPoly") {
					playerTarget [3].gameObject.GetComponent<Animation> () ["Idle"].speed = 1f;
					playerTarget [3].gameObject.GetComponent<Animation> ().Play ("Idle");
				}
			}

			
		}
	}
}
