/*
 * Runs the level's on-screen flow by typing out the level's objective text and switching panels
 * each frame from static flags that other scripts set. Update copies scores and text into the
 * labels, then calls GameManager. GameManager checks pause, then gameOver, then missionComplete,
 * so the first true flag wins. Start must reset these statics because they keep their values
 * across scene loads. BtnController chooses its action from the button name and from which panels
 * are active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GuiController : MonoBehaviour {

	public	string[] message;
		public float letterPause = 0.2f;
		/// <summary>
		/// Grows by one letter in each TypeText step and is copied into objectiveText every frame.
		/// </summary>
		string currentWord = string.Empty;
		
		/// <summary>
		/// Set by other scripts, such as the enemy's collision handler, and read each frame by
		/// GameManager.
		/// </summary>
		public static bool gameOver;
		public static bool missionComplete;
    public static string strGameOverReason;
	public GameObject[] movejoystick ;
	public AudioClip[] typingSound;
	public GameObject Sound;
	public GameObject loadingPanel;
	public GameObject ObjectivePanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject MissionCompletePanel;
	public GameObject jumpButton;
    public GameObject enemy;
	public Text objectiveText;
	public Text missionBonusText;
	public Text timeBonusText ;
	public Text totalScoreText;
	public Text gameOverReasonText;

    private bool isMissionCompleteApear;
    public static bool pause = false;
	void Start () {

		// Keeps SelectLevel a valid index into message and typingSound. A level past the last
		// message uses the last one.
		if( PlayerPrefs.GetInt("SelectLevel")  > message.Length-1)
		{
			PlayerPrefs.SetInt("SelectLevel" , message.Length-1);
		}
		PlayerPrefs.SetInt("SelectDog" , PlayerSelection_Script.DogIndex);
		// Without these resets, a restarted level would begin paused, over or complete from the
		// previous run.
		Time.timeScale = 1;	
		pause = false;	
		gameOver = false;
		missionComplete = false;
        isMissionCompleteApear = false;
		StartCoroutine (TypeText ());
		PlayerPrefs.SetInt("missionComplete",0);
		// The chosen dog's joystick stays hidden until Start is pressed on the objective panel.
		movejoystick[PlayerSelection_Script.DogIndex].SetActive (false);
		// Needs an object named Admob in the scene, because Find returns null when none is active.
		GameObject.Find ("Admob").SendMessage ("RequestInterstitial");
		// There is one typing clip per level, indexed by the same clamped SelectLevel as message.
		GetComponent<AudioSource>().PlayOneShot(typingSound[PlayerPrefs.GetInt("SelectLevel")]);
		
	}
    void GameManager()
	{
        // Searched for each frame until an object tagged Enemy exists.
        if(!enemy)
        {
            enemy = GameObject.FindGameObjectWithTag("Enemy");
        }
        if (pause == true)
        {
            jumpButton.SetActive(false);
            movejoystick[PlayerSelection_Script.DogIndex].SetActive(false);
            PausePanel.SetActive(true);
            ObjectivePanel.SetActive(false);
            Sound.SetActive(false);
        }
        else if (gameOver == true)
        {
            jumpButton.SetActive(false);
            movejoystick[PlayerSelection_Script.DogIndex].SetActive(false);
            PausePanel.SetActive(false);
            ObjectivePanel.SetActive(false);
            GamePlayPanel.SetActive(false);
            GameOverPanel.SetActive(true);
        }
        else if (missionComplete == true)
        {
            jumpButton.SetActive(false);
            movejoystick[PlayerSelection_Script.DogIndex].SetActive(false);
            PausePanel.SetActive(false);
            GamePlayPanel.SetActive(false);
            ObjectivePanel.SetActive(false);
            // This branch runs every frame while missionComplete stays true, so the flag makes the
            // dialog get scheduled only once.
            if (isMissionCompleteApear==false)
            {
                isMissionCompleteApear = true;
                // Levels 2 and 4 end on contact, so their dialog shows at once. Other levels wait
                // 6.5 seconds, which is past the 0.5 or 1 second DeathVoice delay used on kill.
                if (PlayerPrefs.GetInt("SelectLevel") == 2 || PlayerPrefs.GetInt("SelectLevel") == 4)
                {
                    Invoke("MissionCompleteDialogueApear", 0.1f);
                }
                else
                {
                    Invoke("MissionCompleteDialogueApear", 6.5f);
                }
                
            }
            PlayerPrefs.SetInt("missionComplete", 1);

        }
        else
        {
            Sound.SetActive(true);
        }			
	
	}
	void MissionCompleteDialogueApear () {
		
			MissionCompletePanel.SetActive(true);
		
	}
	
	/// <summary>
	/// Adds one character per step, waiting a frame and then letterPause seconds. For example, a
	/// 50-letter message at 0.2 takes about 10 seconds plus 50 frames. While
	/// ActiveObjects.activewait is false, it keeps time running and freezes it on the last letter
	/// until Start is pressed.
	/// </summary>
	IEnumerator TypeText () {
		
		foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray()) {
			currentWord += letter;
			if(ActiveObjects.activewait==false)
			{
				if(currentWord.Length == message[PlayerPrefs.GetInt("SelectLevel")].Length)
				{
					Time.timeScale=0;
				}
                else
                {
					Time.timeScale = 1;
				}
			}
			 
			yield return 0;
			yield return new WaitForSeconds (letterPause);
		}
		
	}
	
	void Update() {

		// The cast truncates, so an activationTime of 12.7 gives 12 and shows 120$.
		int sec = (int)BombDisposeTimer.activationTime;
		
		
		objectiveText.text = currentWord;
		timeBonusText.text = (sec * 10) + "$";
        missionBonusText.text = MissionComplete.missionCompleteBonus + "$";
        totalScoreText.text = PlayerPrefs.GetInt("TotalCoins") + "$";
        gameOverReasonText.text = strGameOverReason;

        GameManager ();
	}
	/// <summary>
	/// Each block runs only while its panel is active, because GameObject.Find returns only active
	/// objects. Restart and Menu are matched in more than one panel's block.
	/// </summary>
	public void BtnController(string btnName) {
	
		if(GameObject.Find("GamePlayPanel"))	{
			
			if(btnName == "Pause") {
				GamePlayPanel.SetActive(false);
				PausePanel.SetActive(true);
				pause=true;
				Time.timeScale=0;
				
				
			}
		}
		if(GameObject.Find("ObjectivePanel")) {
		
			if(btnName == "Start") {
				Time.timeScale = 1;
				// Once this is set, TypeText stops changing timeScale.
				ActiveObjects.activewait=true;
				if(enemy)
                {
					enemy.transform.parent = null;
				}
				ObjectivePanel.SetActive(false);
				movejoystick[PlayerSelection_Script.DogIndex].SetActive(true);
				// On level 0 the enemy's AI stays off until the objective is dismissed here.
				if(PlayerPrefs.GetInt("SelectLevel")==0 && enemy && enemy.GetComponent<EnemyAI>()) {
					enemy.GetComponent<EnemyAI>().enabled = true;
				}
			}
		
		}
		if(GameObject.Find("PausePanel")) {
		
			if(btnName == "Resume")	{
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				Time.timeScale = 1;
				movejoystick[PlayerSelection_Script.DogIndex].SetActive(true);
			}
			else if(btnName == "Restart") {
				Time.timeScale = 1;
				loadingPanel.SetActive(true);
            }
            else if(btnName == "Menu") {
				// Pause had set timeScale to 0, so it is restored before the loading panel shows.
				Time.timeScale = 1;
				StaticsAndVideoHandle.dogSelection = false;
				loadingPanel.SetActive(true);
				
			}
		
		}
		if(GameObject.Find("GameOverPanel")) {
			
			if(btnName == "Restart") {
				Time.timeScale = 1;
				loadingPanel.SetActive(true);
				}
			else if(btnName == "Menu") {
				StaticsAndVideoHandle.dogSelection = false;
				loadingPanel.SetActive(true);
				}
			else if(btnName == "DogSelection") {
				StaticsAndVideoHandle.dogSelection = true;
				loadingPanel.SetActive(true);
				}
		}
		if(GameObject.Find("MissionCompletePanel")) {
			
			if(btnName == "Next") {
				Time.timeScale=1;			
				loadingPanel.SetActive(true);
				}
			else if(btnName == "Menu") {
				StaticsAndVideoHandle.dogSelection = false;
				loadingPanel.SetActive(true);
				}
			else if(btnName == "DogSelection") {
				StaticsAndVideoHandle.dogSelection = true;
				loadingPanel.SetActive(true);
				}
		}
	}
}
