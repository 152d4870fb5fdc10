/*
 * Mode picker panel: each button writes the FreeMode/LevelMode pair to PlayerPrefs and hides this
 * panel. Level mode shows LevelCanvas at once, while free mode sets the static rotatecheck and
 * schedules wait to show DogCanvas after six seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour {
	public GameObject LevelCanvas, DogCanvas;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FreeMode(){
		PlayerPrefs.SetInt ("FreeMode", 1);
		PlayerPrefs.SetInt ("LevelMode", 0);
		gameObject.SetActive (false);
		LevelSelection_Script.rotatecheck = true;
		Invoke ("wait",6f);
	}
	public void LevelMode(){
		PlayerPrefs.SetInt ("FreeMode", 0);
		PlayerPrefs.SetInt ("LevelMode", 1);
		LevelCanvas.SetActive (true);
		gameObject.SetActive (false);
	}

	public void BackButton(){
		SceneManager.LoadScene ("MainMenu", LoadSceneMode.Single);
	}

	void wait(){
		DogCanvas.SetActive (true);
	}
}
