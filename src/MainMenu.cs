/*
 * Runs the main menu. Start requests an interstitial ad, caches Animators, and either plays the
 * intro camera animation or, when the PlayerPrefs key CamStop is nonzero, fires the menu triggers
 * at once. wait is invoked 12 seconds after Start. It sets CamStop to 1 and fires those triggers,
 * so later visits skip the intro and LateUpdate pins the camera to MainCamera. Challenge and
 * FreeMode show an ad, queue another, write mode flags and load LevelandDog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour {

	public GameObject MainCamera, RateNow, Title, challenge, freemode, ads;
	private Animator anim1, anim3;          // for camera animation & play button animation
	public static Animator CBanim=null, FManim, Titleanim;			// for challenge button animation
	private static int showRateUs;


	void Awake(){
		
	}

	void Start () {
		Time.timeScale = 1;
		ads.GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		anim1 = Camera.main.GetComponent<Animator>();
		// Fixed child indices under the first child: reordering that hierarchy breaks these
		// lookups and the three below.
		anim3 = gameObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>();			// for pressplay animation

		CBanim = gameObject.transform.GetChild(0).GetChild(3).gameObject.GetComponent<Animator> ();
		FManim = gameObject.transform.GetChild(0).GetChild(4).gameObject.GetComponent<Animator> ();
		Titleanim = gameObject.transform.GetChild(0).GetChild(1).gameObject.GetComponent<Animator> ();

		if (PlayerPrefs.GetInt("CamStop") == 0) {
			anim1.SetTrigger ("Camstart");
		}
		else {
				anim1.speed = 3;
				anim3.SetTrigger ("mg");
			CBanim.SetTrigger ("challengetrig");
			FManim.SetTrigger ("freetrig");
			Titleanim.SetTrigger ("title");
		}

		RateUs ();		
		Invoke ("wait",12f);

	}

	// Update is called once per frame
	void Update () {

	}

	void LateUpdate(){

		// LateUpdate runs after animation each frame, so this overrides the camera Animator and
		// holds MainCamera's pose.
		if (PlayerPrefs.GetInt("CamStop") == 1)
		{
			Camera.main.transform.position = MainCamera.transform.position;
			Camera.main.transform.rotation = MainCamera.transform.rotation;
			anim1.speed = 3;
		} 

	}

	public void LevelSelction(){
		SceneManager.LoadScene("LevelandDog");
	}

	void wait(){
		PlayerPrefs.SetInt ("CamStop", 1);
		anim3.SetTrigger ("mg");
		CBanim.SetTrigger ("challengetrig");
		FManim.SetTrigger ("freetrig");
		Titleanim.SetTrigger ("title");
	}

	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
	}

	public void Yes(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.dog.sim&hl=en");
		RateNow.SetActive (false);
	}

	void RateUs(){
		showRateUs++;
		// showRateUs is static, so it counts menu visits across scene loads within one run.
		// RateNow appears on visits 3, 6, 9 and so on, and is otherwise left as the scene set it.
		if (showRateUs == 0) {
			RateNow.SetActive (false);
		}
		else if (showRateUs % 3== 0) {
			RateNow.SetActive (true);
		}
	}

	public void No(){
		RateNow.SetActive (false);
	}

	public void Challenge(){

		ads.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		ads.GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		
		PlayerPrefs.SetInt ("FreeMode", 0);
		PlayerPrefs.SetInt ("LevelMode", 1);
		// LoadScene completes on the next frame, so the PlayerPrefs writes below still happen
		// before LevelandDog starts.
		SceneManager.LoadScene("LevelandDog");
		PlayerPrefs.SetInt ("AreaCanvas", 1);
		PlayerPrefs.SetInt ("DogCanvas", 0);
	}

	public void FreeMode(){
		ads.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		ads.GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();

		PlayerPrefs.SetInt ("FreeMode", 1);
		PlayerPrefs.SetInt ("LevelMode", 0);
		SceneManager.LoadScene("LevelandDog");
		PlayerPrefs.SetInt ("DogCanvas", 1);
		PlayerPrefs.SetInt ("AreaCanvas", 0);
		LevelSelection_Script.rotatecheck = true;
	}
}
