/*
 * Handles a level button on the level selection screen, where each button's GameObject name is its
 * level number. On Start, LevelUnlock hides lock overlays for the selected area from the saved
 * counts "VillageLevelUnlock" or "CityLevelUnlock", and advances those counts from "unlockv" or
 * "unlockc". GetName lets level 1, or any level at or below either unlock value, through. It saves
 * the choice as "SelectLevel", sets rotatecheck, hides the button group and shows DogSelect 5 s
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetButtonName : MonoBehaviour
{
    /// <summary>
    /// Set to true when a level is accepted. This is a separate static field from
    /// LevelSelection_Script.rotatecheck.
    /// </summary>
    public static bool rotatecheck = false;
    public GameObject Loading;
    public GameObject DogSelect;
    public GameObject button;
    string buttonName;
    int count;
    int unlockcount;
    public GameObject[] CityLock;
    public GameObject[] VillageLock;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        LevelUnlock();

       
    }

    // Update is called once per frame
    void Update()
    {
        


    }
    public void LevelLockOk()
    {

    }
    public void GetName()
    {
        
        buttonName = this.gameObject.name;
        
        // int.Parse throws FormatException if the button's name is not a whole number, so every
        // level button must be named "1", "2" and so on.
        count = int.Parse(buttonName);
        // Level 1 is accepted without any unlock check.
        if (count == 1)
        {
            PlayerPrefs.SetInt("SelectLevel", count);
            rotatecheck = true;
            this.gameObject.transform.parent.gameObject.SetActive(false);
            button.SetActive(false);            
            Invoke("wait", 5f);
            

        }
        else if (PlayerPrefs.GetInt("unlockc") >= count || PlayerPrefs.GetInt("unlockv") >= count)
        {

            // A level is open when either area's unlock value reaches it. For example, with
            // "unlockv" at 4, level 3 is accepted even while the city area is selected.
            PlayerPrefs.SetInt("SelectLevel", count);
            rotatecheck = true;
            this.gameObject.transform.parent.gameObject.SetActive(false);
            button.SetActive(false);
            Invoke("wait", 5f);
        }
        else if (PlayerPrefs.GetInt("unlockv") > 8 && PlayerPrefs.GetInt("unlockc") <= 8)
        {

        }
   
    }
    /// <summary>
    /// Runs 5 s after GetName accepts a level, through Invoke, and opens the dog selection.
    /// </summary>
    void wait()
    {
        DogSelect.SetActive(true);
    }
    
    /// <summary>
    /// Does nothing unless "VillageSelected" or "CitySelected" is 1, and handles both areas if both
    /// are set.
    /// </summary>
    void LevelUnlock()
    {
        if (PlayerPrefs.GetInt("VillageSelected") == 1)
        {
            // Hides the first "VillageLevelUnlock" locks. VillageLock must have at least that many
            // entries, and at least seven for the switch below.
            for (int i = 0; i < PlayerPrefs.GetInt("VillageLevelUnlock"); i++)
            {
                VillageLock[i].SetActive(false);

            }
            // "unlockv" n hides lock n-2 and saves the count as n-2, for example 5 hides
            // VillageLock[3] and saves 3. A later visit with the same n hides that lock again, as
            // the loop above stops short of it. Values outside 2..8 do nothing.
            switch (PlayerPrefs.GetInt("unlockv"))
            {
                case 2:
                    // The guard skips the update once the saved count is already past n-2, so the
                    // stored count never decreases here.
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 0)
                        break;

                    VillageLock[0].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 0);

                    break;
                case 3:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 1)
                        break;
                    VillageLock[1].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 1);
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 2)
                        break;
                    VillageLock[2].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 2);
                    break;
                case 5:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 3)
                        break;
                    VillageLock[3].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 3);
                    break;
                case 6:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 4)
                        break;
                    VillageLock[4].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 4);
                    break;
                case 7:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 5)
                        break;
                    VillageLock[5].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 5);
                    break;
                case 8:
                    if (PlayerPrefs.GetInt("VillageLevelUnlock") > 6)
                        break;
                    VillageLock[6].SetActive(false);
                    PlayerPrefs.SetInt("VillageLevelUnlock", 6);
                    break;

            }
        }
        if (PlayerPrefs.GetInt("CitySelected") == 1)
        {
            for (int i = 0; i < PlayerPrefs.GetInt("CityLevelUnlock"); i++)
            {
                CityLock[i].SetActive(false);

            }
            // This uses the same n to n-2 mapping as the village switch, applied to "unlockc",
            // CityLock and "CityLevelUnlock". For example, "unlockc" 2 hides CityLock[0] and saves
            // 0.
            switch (PlayerPrefs.GetInt("unlockc"))
            {
                 case 2:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 0)
                        break;

                    CityLock[0].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 0);

                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 1)
                        break;
                    CityLock[1].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 1);
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 2)
                        break;
                    CityLock[2].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 2);
                    break;
                case 5:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 3)
                        break;
                    CityLock[3].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 3);
                    break;
                case 6:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 4)
                        break;
                    CityLock[4].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 4);
                    break;
                case 7:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 5)
                        break;
                    CityLock[5].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 5);
                    break;
                case 8:
                    if (PlayerPrefs.GetInt("CityLevelUnlock") > 6)
                        break;
                    CityLock[6].SetActive(false);
                    PlayerPrefs.SetInt("CityLevelUnlock", 6);
                    break;

            }
        }
      


    }


   
}
