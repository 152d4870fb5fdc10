using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class shitCubeDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter (Collider col){
		if (col.transform.tag == "Shit") {
			PlayerPrefs.SetInt ("Shitted", 1);
			// Disabling the parent also deactivates this trigger's object, a child of it.
			gameObject.transform.parent.gameObject.SetActive (false);
			Invoke ("waitforcomplete", 8f);
		}
	}

	void waitforcomplete(){
	}

}
