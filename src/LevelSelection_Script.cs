/*
 * Drives the level selection panel for one area. Start shows de_city when "CitySelected" is 1, or
 * de_nuke when "VillageSelected" is 1, and removes the lock overlay of every level whose saved
 * flag marks it unlocked. While doing so it raises "Level" to at least 4, 6 or 8 when those levels
 * are unlocked. BtnController takes a level number as a string, saves it as "SelectLevel", sets
 * the static rotatecheck, hides this panel and the back button, and opens DogSelect 6 s later
 * through wait.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_Script : MonoBehaviour
{
    /// <summary>
    /// Set to true by BtnController. GameUI.MainMenu and GameUI.GoToNextLevel set it back to false.
    /// </summary>
    public static bool rotatecheck = false;
    public GameObject[] de_city_UnLockedButton;
    public GameObject[] de_city_LockedButton;


    public GameObject[] de_nuke_UnLockedButton;
    public GameObject[] de_nuke_LockedButton;
    public GameObject DogSelect;
    public GameObject ButtonBack;
    public GameObject de_city;
    public GameObject de_nuke;
    private static Dictionary<string, int> jd;
    /// <summary>
    /// If both area flags are 1, the village block runs last and leaves de_nuke showing.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("CitySelected") == 1)
        {
            De_City_LevelHandler();
            de_city.SetActive(true);
            de_nuke.SetActive(false);
        }
        // The village area uses the nuke handler, buttons and panel.
        if (PlayerPrefs.GetInt("VillageSelected") == 1)
        {
            De_Nuke_LevelHandler();
            de_city.SetActive(false);
            de_nuke.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void De_City_LevelHandler()
    {
        Debug.Log(PlayerPrefs.GetInt("city_Level2"));
        // Level 1 opens when its flag is 0 or 1. PlayerPrefs.GetInt returns 0 for a missing key,
        // so level 1 is open on a fresh install.
        if (PlayerPrefs.GetInt("city_Level1") == 0 || PlayerPrefs.GetInt("city_Level1") == 1)
        {

            de_city_LockedButton[0].SetActive(false);


        }
        if (PlayerPrefs.GetInt("city_Level2") == 1)
        {
            de_city_LockedButton[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("city_Level3") == 1)
        {
            de_city_LockedButton[2].SetActive(false);
        }
        // Levels 4, 6 and 8 only ever raise "Level", never lower it, so it ends at the highest of
        // these that is unlocked. For example, "Level" 2 with city_Level6 set becomes 6, while
        // "Level" 7 stays 7.
        if (PlayerPrefs.GetInt("city_Level4") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 4)
            {
                PlayerPrefs.SetInt("Level", 4);

            }
            de_city_LockedButton[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("city_Level5") == 1)
        {
            de_city_LockedButton[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("city_Level6") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 6)
            {
                PlayerPrefs.SetInt("Level", 6);

            }
            de_city_LockedButton[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("city_Level7") == 1)
        {
            de_city_LockedButton[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("city_Level8") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 8)
            {
                PlayerPrefs.SetInt("Level", 8);

            }
            de_city_LockedButton[7].SetActive(false);
        }

    }
    private void De_Nuke_LevelHandler()
    {
        if (PlayerPrefs.GetInt("nuke_Level1") == 0 || PlayerPrefs.GetInt("nuke_Level1") == 1)
        {

            de_nuke_LockedButton[0].SetActive(false);


        }
        if (PlayerPrefs.GetInt("nuke_Level2") == 1)
        {
            de_nuke_LockedButton[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level3") == 1)
        {
            de_nuke_LockedButton[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level4") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 4)
            {
                PlayerPrefs.SetInt("Level", 4);

            }
            de_nuke_LockedButton[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level5") == 1)
        {
            de_nuke_LockedButton[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level6") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 6)
            {
                PlayerPrefs.SetInt("Level", 6);

            }
            de_nuke_LockedButton[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level7") == 1)
        {
            de_nuke_LockedButton[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("nuke_Level8") == 1)
        {
            if (PlayerPrefs.GetInt("Level") < 8)
            {
                PlayerPrefs.SetInt("Level", 8);

            }
            de_nuke_LockedButton[7].SetActive(false);
        }
    }

    /// <summary>
    /// Each case from "1" to "8" makes the same changes in a different order, and any other string
    /// does nothing. The order is harmless because the panel is hidden immediately and wait only
    /// runs 6 s later.
    /// </summary>
    public void BtnController(string btnName)
    {

        switch (btnName)
        {
            case "1":
                PlayerPrefs.SetInt("SelectLevel", 1);
                rotatecheck = true;
                // Invoke counts scaled time. This scene code does not change timeScale, so the dog
                // selection appears after about 6 s of play time.
                Invoke("wait", 6f);
                this.gameObject.SetActive(false);
                ButtonBack.SetActive(false);
                break;
            case "2":
                PlayerPrefs.SetInt("SelectLevel", 2);
                rotatecheck = true;
                ButtonBack.SetActive(false);
                Invoke("wait", 6f);
                this.gameObject.SetActive(false);
                break;
            case "3":
                PlayerPrefs.SetInt("SelectLevel", 3);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;
            case "4":
                PlayerPrefs.SetInt("SelectLevel", 4);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;
            case "5":
                PlayerPrefs.SetInt("SelectLevel", 5);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;
            case "6":
                PlayerPrefs.SetInt("SelectLevel", 6);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;
            case "7":
                PlayerPrefs.SetInt("SelectLevel", 7);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;
            case "8":
                PlayerPrefs.SetInt("SelectLevel", 8);
                ButtonBack.SetActive(false);
                this.gameObject.SetActive(false);
                rotatecheck = true;
                Invoke("wait", 6f);
                break;


        }
    }
    /// <summary>
    /// Opens the dog selection after the 6 s delay that BtnController starts.
    /// </summary>
    void wait()
    {
        DogSelect.SetActive(true);
    }
}
