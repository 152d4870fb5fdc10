/*
 * Area picker. The City and Village buttons record the choice as a pair of PlayerPrefs flags, swap
 * this panel for the matching area object and show back. LevelBackButton reads those flags to undo
 * the swap, and BackButton returns to MainMenu and clears AreaCanvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectArea : MonoBehaviour {
	public GameObject City, Village, back, ModeSelect;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void CityButton (){
		PlayerPrefs.SetInt ("CitySelected", 1);
		PlayerPrefs.SetInt ("VillageSelected", 0);
		City.SetActive (true);
		gameObject.SetActive (false);
		back.SetActive (true);
	}

	public void VillageButton (){
		PlayerPrefs.SetInt ("VillageSelected", 1);
		PlayerPrefs.SetInt ("CitySelected", 0);
		Village.SetActive (true);
		gameObject.SetActive (false);
		back.SetActive (true);
	}

	public void BackButton (){
		SceneManager.LoadScene ("MainMenu", LoadSceneMode.Single);
		PlayerPrefs.SetInt ("AreaCanvas", 0);
	}

	public void LevelBackButton (){
		// Each area button zeroes the other flag, so normally only one of these branches runs.
		if (PlayerPrefs.GetInt ("CitySelected") == 1) {
			City.SetActive (false);
			gameObject.SetActive (true);
			back.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("VillageSelected") == 1) {
			Village.SetActive (false);
			gameObject.SetActive (true);
			back.SetActive (false);
		}
	}
}
