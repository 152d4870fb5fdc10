/*
 * Counts down the static activationTime, which ActiveObjects sets per level, until GuiController
 * reports game over or mission complete. In the last six seconds it ticks about once a second and
 * plays one hurry-up clip. At zero it sets the reason, then sets gameOver after a 0.75 s time-up
 * clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BombDisposeTimer : MonoBehaviour {
	public Text countdownTotalText;
	public AudioClip sound;
	public AudioClip timeUpSound;
	public AudioClip hurryUpSound;
	public bool soundController;
	public static float activationTime ;
	public static int  noOfDetections;

	public bool hurryUpAudioPlayOnce;
	public bool timeUpAudioPlayOnce;
	// Use this for initialization
	void Start () {
	soundController = false;
	noOfDetections=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GuiController.gameOver && !GuiController.missionComplete)
        {
			// The label updates only above 1 s and shows the value truncated, e.g. 5.7 shows as
			// "5s".
			if(activationTime>1)
			{
			countdownTotalText.text =""+(int)activationTime+"s";
		
				if(activationTime<=6)
				{
					if(!soundController)
					{
					StartCoroutine(WaitforSound());
					}
					if(!hurryUpAudioPlayOnce)
					{
						hurryUpAudioPlayOnce = true;
						GetComponent<AudioSource>().PlayOneShot(hurryUpSound);
					}
				}
			}	
		
	    activationTime -= Time.deltaTime;
		if(activationTime <= 0)
		{
		countdownTotalText.text =""+(int)activationTime+"s";
		GuiController.strGameOverReason = "Time Over!";
		activationTime = 0;
		// TimeUp sets this flag at once. The clamp to 0 keeps this branch running every frame, but
		// no second coroutine starts.
		if(!timeUpAudioPlayOnce)
			{
			StartCoroutine(TimeUp());
			}
		
		}
		
	
	}	
	
	}
	
	IEnumerator WaitforSound()
	{
	soundController= true;	
	GetComponent<AudioSource>().PlayOneShot(sound);	
	yield return new WaitForSeconds (1);
	soundController = false;
	}
	
	IEnumerator TimeUp()
	{
		timeUpAudioPlayOnce = true;
		GetComponent<AudioSource>().PlayOneShot(timeUpSound);	
		yield return new WaitForSeconds (0.75f);
		GuiController.gameOver = true;
	}
}
