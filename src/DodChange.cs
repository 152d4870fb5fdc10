/*
 * Controls four dog characters. Every frame it turns a saved "Sens" preference into the horizontal
 * look sensitivity of each dog. Public action methods play named animation clips on the dog at a
 * fixed index, but only when that object has the expected name. The longer actions turn off that
 * dog's joystick and the action buttons, then use Invoke to schedule the undo: wait turns
 * joysticks back on and plays idle clips, the bulldog gets an end clip, and waitButton turns all
 * buttons back on. Dogs, DogJoystick, PissingB and ShittingB are read by the same index, so each
 * must hold at least four entries in matching order.
 */
using UnityEngine;
using UnityEngine.UI;

public class DodChange : MonoBehaviour {
	
	/// <summary>
	/// Code elsewhere in this class expects index 0 to be "dog GS 1", 1 to be "Dobermann", 2 to be
	/// "Dalmatian" and 3 to be "Buldog". A dog whose name differs is skipped by the per-dog
	/// actions.
	/// </summary>
	public GameObject[] Dogs; //собаки
	/// <summary>
	/// Each joystick uses the same index as its dog in Dogs, and wait turns every entry back on.
	/// </summary>
	public GameObject[] DogJoystick; // смена джойстиков управления
	public AudioClip DogBark; //Звуки
	/// <summary>
	/// Each button uses the same index as its dog. The per-dog actions turn off only their own
	/// entry, while waitButton turns all four back on.
	/// </summary>
	public GameObject[] PissingB; //Кнопки Пописать
	public GameObject[] ShittingB; //Кнопки Покакать
	public GameObject BarkB; //Кнопка Лаять(1собака)
	public GameObject JumpB; //Кнопка Прыгнуть(1собака)
	public GameObject AttackB; //Кнопка Атаковать

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; // Когда экран не спит
	}
	
	// Update is called once per frame
	void Update () {
		// "Sens" is read again on every frame and placed into half-open ranges, and each range is
		// rounded up to a whole number. For example, 2.5 falls in (2,3] and gives 3, and exactly 0
		// gives 0. Values below 0 or above 10 match no branch, so the dogs keep their last
		// sensitivity. Only Dogs[0] to Dogs[3] are updated.
		if (PlayerPrefs.GetFloat("Sens") == 0) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=0;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 1 & PlayerPrefs.GetFloat("Sens") > 0) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=1;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 2 & PlayerPrefs.GetFloat("Sens") > 1) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=2;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 3 & PlayerPrefs.GetFloat("Sens") > 2) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=3;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 4 & PlayerPrefs.GetFloat("Sens") > 3) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=4;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 5 & PlayerPrefs.GetFloat("Sens") > 4) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=5;
		    }
		}
		if (PlayerPrefs.GetFloat("Sens") <= 6 & PlayerPrefs.GetFloat("Sens") > 5) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=6;
		    }
		}
		if (PlayerPrefs.GetFloat("Sens") <= 7 & PlayerPrefs.GetFloat("Sens") > 6) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=7;
			}
		}
		if (PlayerPrefs.GetFloat("Sens") <= 8 & PlayerPrefs.GetFloat("Sens") > 7) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=8;
			}
		}
		// This last range is wider than the others: anything above 8 up to 10 gives 9. For
		// example, 8.4 gives 9.
		if (PlayerPrefs.GetFloat("Sens") <= 10 & PlayerPrefs.GetFloat("Sens") > 8) {
			for (int i=0; i <=3;i++) {
				Dogs[i].GetComponent<MouseLook>().sensitivityX=9;
			}
		}
     }

	
	/// <summary>
	/// The four name checks are separate ifs rather than else-ifs. Every dog that matches acts, and
	/// each one schedules its own wait and waitButton, so several matches queue several calls.
	/// </summary>
	public void LoppPissing(){
		if(Dogs[0].transform.name == "dog GS 1") {
			// The speed is set to 1 before Play so the clip runs forward at normal rate.
			Dogs[0].GetComponent<Animation>()["lopp Pissing"].speed = 1;
			Dogs[0].GetComponent<Animation>().Play("lopp Pissing");
			DogJoystick[0].GetComponent<EasyJoystick>().isActivated = false;
			// After 5 seconds, wait turns the joystick back on and returns the dog to its idle
			// clip.
			Invoke("wait", 5f);
			PissingB[0].GetComponent<Button>().enabled = false;
			ShittingB[0].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			// The buttons stay off for 6 seconds, one second longer than the joystick lock.
			Invoke("waitButton", 6f);
		}
		if (Dogs[1].transform.name == "Dobermann") {
			Dogs[1].GetComponent<Animation>()["Pising"].speed = 1;
			Dogs[1].GetComponent<Animation>().Play("Pising");
			DogJoystick[1].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[1].GetComponent<Button>().enabled = false;
			ShittingB[1].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		if (Dogs[2].transform.name == "Dalmatian") {
			Dogs[2].GetComponent<Animation>()["lopp Pissing"].speed = 1;
			Dogs[2].GetComponent<Animation>().Play("lopp Pissing");
			DogJoystick[2].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[2].GetComponent<Button>().enabled = false;
			ShittingB[2].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		// The bulldog's action has a start, a loop and an end. Its end clip is played by
		// pissingwait after 3 seconds, and wait then switches it to Idle at 5 seconds.
		if (Dogs[3].transform.name == "Buldog") {
			Dogs[3].GetComponent<Animation>()["Start Pissing"].speed = 1;
			Dogs[3].GetComponent<Animation>().Play("Start Pissing");
			Dogs[3].GetComponent<Animation>()["Pissing"].speed = 1;
			Dogs[3].GetComponent<Animation>().Play("Pissing");
			Invoke("pissingwait", 3f);
			DogJoystick[3].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[3].GetComponent<Button>().enabled = false;
			ShittingB[3].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		return;
	}
	/// <summary>
	/// Starts the run clip on each dog whose name matches. Clip names differ in case ("run" or
	/// "Run") to match each model. Nothing is locked and no return to idle is scheduled.
	/// </summary>
	public void Run(){
		if(Dogs[0].transform.name == "dog GS 1") {
			Dogs[0].GetComponent<Animation>()["run"].speed = 1;
			Dogs[0].GetComponent<Animation>().Play("run");
		}
		if (Dogs[2].transform.name == "Dalmatian") {
			Dogs[2].GetComponent<Animation>()["Run"].speed = 1;
			Dogs[2].GetComponent<Animation>().Play("Run");
		}
		if (Dogs[1].transform.name == "Dobermann") {
			Dogs[1].GetComponent<Animation>()["run"].speed = 1;
			Dogs[1].GetComponent<Animation>().Play("run");
		}
		if (Dogs[3].transform.name == "Buldog") {
			Dogs[3].GetComponent<Animation>()["Run"].speed = 1;
			Dogs[3].GetComponent<Animation>().Play("Run");
		}
	}
	/// <summary>
	/// Acts on every entry in Dogs, without name checks. PissingB and ShittingB are read with the
	/// same index, so they must be at least as long as Dogs.
	/// </summary>
	public void Howling(){
		for(int i=0; i <Dogs.Length; i++){
			Dogs[i].GetComponent<Animation>()["Barking"].speed = 1;
			Dogs[i].GetComponent<Animation>().Play("Barking");
			// Each dog needs an AudioSource component to play the shared bark clip.
			Dogs[i].GetComponent<AudioSource>().PlayOneShot(DogBark);
			PissingB[i].GetComponent<Button>().enabled = false;
			ShittingB[i].GetComponent<Button>().enabled = false;
		}
		BarkB.GetComponent<Button>().enabled = false;
		JumpB.GetComponent<Button>().enabled = false;
		AttackB.GetComponent<Button>().enabled = false;
		// The buttons come back after 2 seconds. The joysticks are never turned off here, so the
		// dogs can still move during the bark.
		Invoke("waitButton", 2f);
	}
	
	/// <summary>
	/// Works like Howling but plays the "Attack" clip, with the same bark sound and the same
	/// 2-second button lock.
	/// </summary>
	public void Attack(){
		for(int i=0; i <Dogs.Length; i++){
			Dogs[i].GetComponent<Animation>()["Attack"].speed = 1;
			Dogs[i].GetComponent<Animation>().Play("Attack");
			Dogs[i].GetComponent<AudioSource>().PlayOneShot(DogBark);
			PissingB[i].GetComponent<Button>().enabled = false;
			ShittingB[i].GetComponent<Button>().enabled = false;
		}
		BarkB.GetComponent<Button>().enabled = false;
		JumpB.GetComponent<Button>().enabled = false;
		AttackB.GetComponent<Button>().enabled = false;
		Invoke("waitButton", 2f);
	}
	
	/// <summary>
	/// Follows the same steps as LoppPissing but uses the shitting clips. The bulldog's end clip is
	/// scheduled through shitwait instead.
	/// </summary>
	public void loppShitting(){
		if(Dogs[0].transform.name == "dog GS 1") {
			Dogs[0].GetComponent<Animation>()["lopp Shitting"].speed = 1;
			Dogs[0].GetComponent<Animation>().Play("lopp Shitting");
			DogJoystick[0].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[0].GetComponent<Button>().enabled = false;
			ShittingB[0].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		if (Dogs[1].transform.name == "Dobermann") {
			Dogs[1].GetComponent<Animation>()["Shitting"].speed = 1;
			Dogs[1].GetComponent<Animation>().Play("Shitting");
			DogJoystick[1].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[1].GetComponent<Button>().enabled = false;
			ShittingB[1].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		if (Dogs[2].transform.name == "Dalmatian") {
			Dogs[2].GetComponent<Animation>()["lopp Shitting"].speed = 1;
			Dogs[2].GetComponent<Animation>().Play("lopp Shitting");
			DogJoystick[2].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[2].GetComponent<Button>().enabled = false;
			ShittingB[2].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		if (Dogs[3].transform.name == "Buldog") {
			Dogs[3].GetComponent<Animation>()["Start Shitting"].speed = 1;
			Dogs[3].GetComponent<Animation>().Play("Start Shitting");
			Dogs[3].GetComponent<Animation>()["Shitting"].speed = 1;
			Dogs[3].GetComponent<Animation>().Play("Shitting");
			// shitwait and wait are both due 5 seconds from now: one plays End Shitting and the
			// other switches the bulldog to Idle.
			Invoke("shitwait", 5f);
			DogJoystick[3].GetComponent<EasyJoystick>().isActivated = false;
			Invoke("wait", 5f);
			PissingB[3].GetComponent<Button>().enabled = false;
			ShittingB[3].GetComponent<Button>().enabled = false;
			BarkB.GetComponent<Button>().enabled = false;
			JumpB.GetComponent<Button>().enabled = false;
			AttackB.GetComponent<Button>().enabled = false;
			Invoke("waitButton", 6f);
		}
		return;
	}
	
	/// <summary>
	/// Plays "Jump High" on every dog and locks the buttons for 6 seconds. No sound plays, the
	/// joysticks stay on, and no return to idle is scheduled.
	/// </summary>
	public void JumpHigh(){
		for(int i=0; i <Dogs.Length; i++){
			Dogs[i].GetComponent<Animation>()["Jump High"].speed = 1;
			Dogs[i].GetComponent<Animation>().Play("Jump High");
			PissingB[i].GetComponent<Button>().enabled = false;
			ShittingB[i].GetComponent<Button>().enabled = false;
		}
		BarkB.GetComponent<Button>().enabled = false;
		JumpB.GetComponent<Button>().enabled = false;
		AttackB.GetComponent<Button>().enabled = false;
		Invoke("waitButton", 6f);
	}
	
	
	/// <summary>
	/// Runs through Invoke after the per-dog actions. The idle name checks sit inside the joystick
	/// loop and do not use i, so they run once more for each joystick entry.
	/// </summary>
	void wait(){
		for(int i=0; i <DogJoystick.Length; i++){
			DogJoystick[i].GetComponent<EasyJoystick>().isActivated = true;			
				if(Dogs[0].transform.name == "dog GS 1") {
					Dogs[0].GetComponent<Animation>()["idle1"].speed = 1;
					Dogs[0].GetComponent<Animation>().Play("idle1");
				}
				if (Dogs[1].transform.name == "Dobermann") {
					Dogs[1].GetComponent<Animation>()["idle1"].speed = 1;
					Dogs[1].GetComponent<Animation>().Play("idle1");
				}
				if (Dogs[2].transform.name == "Dalmatian") {
					Dogs[2].GetComponent<Animation>()["Idled"].speed = 1;
					Dogs[2].GetComponent<Animation>().Play("Idled");
				}
				if (Dogs[3].transform.name == "Buldog") {
					Dogs[3].GetComponent<Animation>()["Idle"].speed = 1;
					Dogs[3].GetComponent<Animation>().Play("Idle");
				}
		}
	}
	/// <summary>
	/// Runs 3 seconds after the bulldog's pissing action to play its closing clip.
	/// </summary>
	void pissingwait(){
		Dogs[3].GetComponent<Animation>()["End Pissing"].speed = 1;
		Dogs[3].GetComponent<Animation>().Play("End Pissing");
	}
	/// <summary>
	/// Runs 5 seconds after the bulldog's shitting action to play its closing clip.
	/// </summary>
	void shitwait(){
		Dogs[3].GetComponent<Animation>()["End Shitting"].speed = 1;
		Dogs[3].GetComponent<Animation>().Play("End Shitting");
	}
	/// <summary>
	/// Turns all four per-dog buttons and the three shared buttons back on, whichever action turned
	/// them off. Each pending Invoke of this method repeats the same result.
	/// </summary>
	void waitButton(){
		{
			PissingB[0].GetComponent<Button>().enabled = true;
			PissingB[1].GetComponent<Button>().enabled = true;
			PissingB[2].GetComponent<Button>().enabled = true;
			PissingB[3].GetComponent<Button>().enabled = true;
			ShittingB[0].GetComponent<Button>().enabled = true;
			ShittingB[1].GetComponent<Button>().enabled = true;
         	ShittingB[2].GetComponent<Button>().enabled = true;
         	ShittingB[3].GetComponent<Button>().enabled = true;
         	BarkB.GetComponent<Button>().enabled = true;
         	JumpB.GetComponent<Button>().enabled = true;
         	AttackB.GetComponent<Button>().enabled = true;
		}
	}
}
