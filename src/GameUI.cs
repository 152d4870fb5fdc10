/*
 * Runs the in-game screen for one round. Play stays frozen with Time.timeScale at 0 until
 * CloseTaskDialogue runs. After that, in level mode, Update counts the clock down and ends the
 * round with the game-over panel when the clock passes zero or the selected dog's health bar is
 * empty. The PlayerPrefs keys LevelMode, FreeMode and DogSelected choose the path, and DogSelected
 * 0 to 3 picks the matching entry in HealthUI, PissingB, ShittingB and the four DogRun objects.
 * Pause or PauseActivate opens the pause dialog and sets Settingnum to 1, which makes Update save
 * the sensitivity to "Sens" every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour
{

    public GameObject PauseDialog;
    public GameObject PauseButton;
    public Text Timetext;
    public GameObject TaskFreeMode;
    /// <summary>
    /// Seconds left on the level clock, counted down by TimeCalculation; a value below zero ends
    /// the round in Update. Being public and static, it keeps its value across scene loads.
    /// </summary>
    public static float TotalTime;
    int GoalTime;
    int guiTime;
    int minutes;
    int seconds;
    public GameObject GameOver;
    public GameObject[] Controls;
    public GameObject TaskBar;
    public GameObject[] HealthUI;
    public GameObject DogRun;
    public GameObject DogRun2;
    public GameObject DogRun3;
    public GameObject DogRun4;
    public GameObject FreeModeActive;
    public GameObject[] PissingB;
    public GameObject[] ShittingB;
    public GameObject ads;
    public GameObject SensitivitySlider;
    public GameObject Slider;

    /// <summary>
    /// Counts the interstitials shown at game over. Start sets it to 0, and every game-over path
    /// checks for 0 before showing one, so per scene load Update shows at most one, from whichever
    /// path ends the round first.
    /// </summary>
    int counter;
    [HideInInspector]
    public bool isPause;
    /// <summary>
    /// Set to 1 when the pause dialog opens and back to 0 by MainMenu and Resart. PauseDialogClose
    /// leaves it at 1, so the per-frame save in Update keeps running after play resumes.
    /// </summary>
    int Settingnum = 0;
    /// <summary>
    /// Holds the last task panel that TaskActivate switched on.
    /// </summary>
    GameObject ChildObject;
    // Start is called before the first frame update
    void Start()
    {
        // Freezes physics and every deltaTime-driven step while the task dialog is up;
        // CloseTaskDialogue sets the scale back to 1.
        Time.timeScale = 0;
        counter = 0;
        // Requests an interstitial at scene start so one has time to load before Update shows it
        // at game over.
        ads.GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        // Starts the second ad service and fetches an interstitial so that Pause can find one
        // ready.
        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The sensitivity starts at half fill. Saved values are the fill times 10, so this default
        // corresponds to 5, and the slider mirrors the fill on the next line.
        SensitivitySlider.GetComponent<Image>().fillAmount = 0.5f;
        Slider.GetComponent<Slider>().value = SensitivitySlider.GetComponent<Image>().fillAmount;
        // Every control stays hidden until CloseTaskDialogue turns them back on.
        for (int i = 0; i < Controls.Length; i++)
        {
            Controls[i].SetActive(false);
        }
        // Level mode shows the task bar and its level task. If both LevelMode and FreeMode are 1,
        // both blocks run.
        if (PlayerPrefs.GetInt("LevelMode") == 1)
        {
            TaskBar.SetActive(true);
            TaskActivate();
        }
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            TaskFreeMode.SetActive(true);
            FreeModeActive.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {


        if (PlayerPrefs.GetInt("LevelMode") == 1)
        {
            // This branch runs on every frame once the clock is below zero, so the game-over state
            // is applied again each frame. The counter keeps the ad to one showing, and a fresh
            // request follows it.
            if (TotalTime < 0)
            {
                if (counter == 0)
                {
                    ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    ads.GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
                    counter += 1;
                }
                Time.timeScale = 0;
                // The last TimeCalculation pass can leave TotalTime just below zero, for example
                // -0.01, which formats as "-1:-01". The text is therefore set to "0:00".
                Timetext.text = "0:00";
                GameOver.SetActive(true);
                // Controls needs at least five entries for this index, and seven for the free-mode
                // branch of CloseTaskDialogue.
                Controls[4].SetActive(false);
                DogRun.SetActive(false);
                DogRun2.SetActive(false);
                DogRun3.SetActive(false);
                DogRun4.SetActive(false);
                
                
               

            }
            else
            { TimeCalculation(); }

            //Level Condition for Collsion
            for (int i = -1; i < HealthUI.Length; i++)
            {
                // Dog n reads its health from HealthUI[n] and hides only its own run object. Each
                // of the first four HealthUI entries needs an enemyhit component with HitUI set.
                if (PlayerPrefs.GetInt("DogSelected") == 0)
                {
                    if (HealthUI[0].GetComponent<enemyhit>().HitUI.fillAmount <= 0)
                    {
                        // This shares counter with the timer path, so a health loss after a
                        // timeout, or a timeout after a health loss, shows no second ad.
                        if (counter == 0)
                        {
                            ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            counter += 1;
                        }
                        Time.timeScale = 0;
                        GameOver.SetActive(true);
                        Controls[4].SetActive(false);
                        DogRun.SetActive(false);
                        
                    }
                }
                if (PlayerPrefs.GetInt("DogSelected") == 1)
                {
                    if (HealthUI[1].GetComponent<enemyhit>().HitUI.fillAmount <= 0)
                    {
                        if (counter == 0)
                        {
                            ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            counter += 1;
                        }
                        Time.timeScale = 0;
                        GameOver.SetActive(true);
                        Controls[4].SetActive(false);
                        DogRun2.SetActive(false);
                        
                    }
                }
                if (PlayerPrefs.GetInt("DogSelected") == 2)
                {
                    if (HealthUI[2].GetComponent<enemyhit>().HitUI.fillAmount <= 0)
                    {
                        if (counter == 0)
                        {

                            ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            counter += 1;
                        }
                        Time.timeScale = 0;
                        GameOver.SetActive(true);
                        Controls[4].SetActive(false);
                        DogRun3.SetActive(false);
                        
                        
                    }
                }
                if (PlayerPrefs.GetInt("DogSelected") == 3)
                {
                    if (HealthUI[3].GetComponent<enemyhit>().HitUI.fillAmount <= 0)
                    {
                        if (counter == 0)
                        {
                            ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            counter += 1;
                        }
                        Time.timeScale = 0;
                        GameOver.SetActive(true);
                        Controls[4].SetActive(false);
                        DogRun4.SetActive(false);
                        
                    }
                }
            }

        }
        // Example: a fill of 0.73 saves 7.3. MainMenu and Resart divide by 10 to restore it.
        if (Settingnum == 1)
        {
            
            PlayerPrefs.SetFloat("Sens", SensitivitySlider.GetComponent<Image>().fillAmount * 10);
        }

    }
    /// <summary>
    /// If an interstitial is ready, it is shown first and the pause follows 0.4 s later. Invoke
    /// counts scaled time, so it fires during play while timeScale is 1.
    /// </summary>
    public void Pause()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.show();
            Invoke("PauseActivate", 0.4f);

        }
        else
        {
            // No ad is ready, so one is fetched for the next pause and the game pauses at once,
            // with the same steps as PauseActivate.
            Heyzap.HZInterstitialAd.Fetch();
            isPause = true;
            Time.timeScale = 0;
            PauseDialog.SetActive(true);
            PauseButton.SetActive(false);
            Settingnum = 1;
            DogRun.SetActive(false);
            DogRun2.SetActive(false);
            DogRun3.SetActive(false);
            DogRun4.SetActive(false);
        }



    }
    /// <summary>
    /// Saves the sensitivity once more, in case the per-frame save has not run since the last
    /// change, then resumes time.
    /// </summary>
    public void PauseDialogClose()
    {
        isPause = false;
        if (Settingnum == 1) 
        {
            PlayerPrefs.SetFloat("Sens", SensitivitySlider.GetComponent<Image>().fillAmount * 10);
        }
        
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
        PauseButton.SetActive(true);

    }
    public void MainMenu()
    {
        // Restores the fill from the saved value, for example 5 becomes 0.5. LoadScene only
        // switches scenes later in the frame, so the lines after it still run on this object.
        SensitivitySlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Sens")/10;
        Settingnum = 0;
        SceneManager.LoadScene("MainMenu");
        // Clears the static flag that LevelSelection_Script.BtnController sets when a level is
        // picked.
        LevelSelection_Script.rotatecheck = false;
        DogRun.SetActive(false);
        DogRun2.SetActive(false);
        DogRun3.SetActive(false);
        DogRun4.SetActive(false);

    }
    public void Resart()
    {
        // Reloads the gameplay scene. TotalTime is static and is not reset in this method.
        SceneManager.LoadScene("GamePlay");
        SensitivitySlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Sens") / 10;
        Settingnum = 0;
        DogRun.SetActive(false);
    }
    /// <summary>
    /// Example: with TotalTime at 125.7, Floor(125.7 / 60) gives "2" and Floor(125.7 % 60) gives
    /// "05", so the text reads "2:05". Time.deltaTime is 0 while timeScale is 0, so the clock also
    /// stops during any freeze.
    /// </summary>
    void TimeCalculation()
    {
        if (!isPause)
        {
            TotalTime -= Time.deltaTime;
            string minutes = Mathf.Floor(TotalTime / 60).ToString("#0");
            string seconds = (Mathf.Floor(TotalTime % 60)).ToString("00");
            Timetext.text = minutes + ":" + seconds;

        }
    }
    /// <summary>
    /// Closes the task panel for the active mode, restarts time and shows the controls. Only the
    /// pissing and shitting buttons of the selected dog stay visible.
    /// </summary>
    public void CloseTaskDialogue()
    {
        if (PlayerPrefs.GetInt("LevelMode") == 1)
        {
            TaskBar.SetActive(false);
            Time.timeScale = 1;
            for (int i = 0; i < Controls.Length; i++)
            {
                Controls[i].SetActive(true);
                // The dog toggles run once per control but set the same state each time. Exactly
                // index DogSelected is left active, so for example 2 keeps PissingB[2] and
                // ShittingB[2]. A value outside 0 to 3 leaves all of them as they were.
                if (PlayerPrefs.GetInt("DogSelected") == 0)
                {
                    PissingB[0].SetActive(true);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(true);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(false);
                }
                if (PlayerPrefs.GetInt("DogSelected") == 1)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(true);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(true);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(false);
                }
                if (PlayerPrefs.GetInt("DogSelected") == 2)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(true);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(true);
                    ShittingB[3].SetActive(false);
                }
                if (PlayerPrefs.GetInt("DogSelected") == 3)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(true);


                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(true);

                }
            }

        }
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {

            TaskFreeMode.SetActive(false);
            Time.timeScale = 1;
            for (int i = 0; i < Controls.Length; i++)
            {
                Controls[i].SetActive(true);
                if (PlayerPrefs.GetInt("DogSelected") == 0)
                {
                    PissingB[0].SetActive(true);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(true);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(false);

                }
                if (PlayerPrefs.GetInt("DogSelected") == 1)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(true);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(true);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(false);
                }
                if (PlayerPrefs.GetInt("DogSelected") == 2)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(true);
                    PissingB[3].SetActive(false);

                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(true);
                    ShittingB[3].SetActive(false);

                }
                if (PlayerPrefs.GetInt("DogSelected") == 3)
                {
                    PissingB[0].SetActive(false);
                    PissingB[1].SetActive(false);
                    PissingB[2].SetActive(false);
                    PissingB[3].SetActive(true);


                    ShittingB[0].SetActive(false);
                    ShittingB[1].SetActive(false);
                    ShittingB[2].SetActive(false);
                    ShittingB[3].SetActive(true);

                }
            }
            // This runs after the loop because the loop has just switched every control on,
            // including this one.
            Controls[6].SetActive(false);
        }


    }
    /// <summary>
    /// Shows the task panel for the chosen level. A village level n uses TaskBar child n-1 (0 to
    /// 7), and a city level uses child n+7 (8 to 15), so city level 3 shows child 10. Levels
    /// outside 1 to 8 match no case and show nothing.
    /// </summary>
    void TaskActivate()
    {
        if (PlayerPrefs.GetInt("SelectLevel") <= 8 && PlayerPrefs.GetInt("VillageSelected") == 1)
        {
            switch (PlayerPrefs.GetInt("SelectLevel"))
            {
                case 1:
                    ChildObject = TaskBar.transform.GetChild(0).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 2:
                    ChildObject = TaskBar.transform.GetChild(1).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 3:
                    ChildObject = TaskBar.transform.GetChild(2).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 4:
                    ChildObject = TaskBar.transform.GetChild(3).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 5:
                    ChildObject = TaskBar.transform.GetChild(4).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 6:
                    ChildObject = TaskBar.transform.GetChild(5).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 7:
                    ChildObject = TaskBar.transform.GetChild(6).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 8:
                    ChildObject = TaskBar.transform.GetChild(7).gameObject;
                    ChildObject.SetActive(true);
                    break;

            }

        }
        // If both the village and city flags are 1, both blocks run and two panels end up active.
        if (PlayerPrefs.GetInt("SelectLevel") <= 8 && PlayerPrefs.GetInt("CitySelected")==1)
        {
            switch (PlayerPrefs.GetInt("SelectLevel"))
            {
                case 1:
                    ChildObject = TaskBar.transform.GetChild(8).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 2:
                    ChildObject = TaskBar.transform.GetChild(9).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 3:
                    ChildObject = TaskBar.transform.GetChild(10).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 4:
                    ChildObject = TaskBar.transform.GetChild(11).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 5:
                    ChildObject = TaskBar.transform.GetChild(12).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 6:
                    ChildObject = TaskBar.transform.GetChild(13).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 7:
                    ChildObject = TaskBar.transform.GetChild(14).gameObject;
                    ChildObject.SetActive(true);
                    break;
                case 8:
                    ChildObject = TaskBar.transform.GetChild(15).gameObject;
                    ChildObject.SetActive(true);
                    break;

            }
        }


    }
    /// <summary>
    /// Also clears the level selection flag, as MainMenu does.
    /// </summary>
    public void GoToNextLevel()
    {
        SceneManager.LoadScene("LevelandDog");
        LevelSelection_Script.rotatecheck = false;
    }
    /// <summary>
    /// Called through Invoke from Pause once the interstitial has had 0.4 s to appear. It repeats
    /// the immediate pause branch of Pause.
    /// </summary>
    void PauseActivate()
    {
        isPause = true;
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
        PauseButton.SetActive(false);
        Settingnum = 1;
        DogRun.SetActive(false);
        DogRun2.SetActive(false);
        DogRun3.SetActive(false);
        DogRun4.SetActive(false);
    }
}
