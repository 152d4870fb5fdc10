/*
 * Sets up the chosen level when the scene starts, from choices saved in PlayerPrefs. Start calls
 * LevelActive once. LevelActive does nothing unless LevelMode is 1. Then, for each area whose flag
 * is 1, it activates that area's root, sets the shared GameUI.TotalTime, moves the dog picked by
 * DogSelected to a spawn point, and activates the level object and the dog. CityLevels and
 * VillageLevels need entries 0 to 7, the spawn arrays need entries 0 to 4, and dogs must hold the
 * stored dog index.
 */
using UnityEngine;

public class ActiveSelectedDog : MonoBehaviour
{
    /// <summary>
    /// Indexed by the stored DogSelected value. A missing key reads as 0, so the first entry is
    /// used, and a value past the end throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] dogs;
    public GameObject City, Village;
    /// <summary>
    /// Level objects for SelectLevel 1 to 8, each at index SelectLevel minus 1.
    /// </summary>
    public GameObject[] CityLevels, VillageLevels;
    /// <summary>
    /// Spawn points. Level numbers above 5 reuse earlier points instead of having their own
    /// entries.
    /// </summary>
    public GameObject[] VillageInstantiate, CityInstantiate;
    // Use this for initialization
    void Start ()
    { 
        LevelActive();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// The city block and the village block are separate ifs, so with both flags at 1 both run. The
    /// village block runs second, which leaves TotalTime and the dog's position at village values
    /// while both areas and both level objects are active.
    /// </summary>
    void LevelActive()
    {
        // A missing LevelMode key reads as 0, so nothing is set up until a level mode has been
        // stored.
        if(PlayerPrefs.GetInt("LevelMode")==1) // if level mode selected
        {
            if (PlayerPrefs.GetInt("CitySelected") == 1) // if city is selected
            {
                City.SetActive(true);
                // A SelectLevel outside 1 to 8 matches no case, so the area is shown with no
                // level, TotalTime keeps its previous value, and the dog is not activated here.
                switch (PlayerPrefs.GetInt("SelectLevel")) // select the level
                {
                    case 1 :
                        GameUI.TotalTime = 60;
                        // The position is set before the dog is activated, so it appears at the
                        // spawn point on its first active frame.
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[0].transform.position;
                        CityLevels[0].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 2:
                        GameUI.TotalTime = 60;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[1].transform.position;
                        CityLevels[1].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 3:
                        GameUI.TotalTime = 60;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[2].transform.position;
                        CityLevels[2].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 4:
                        // City times are 60 seconds for levels 1 to 3, then 80, 90, 100, 100 and
                        // 110.
                        GameUI.TotalTime = 80;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[3].transform.position;
                        CityLevels[3].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 5:
                        GameUI.TotalTime = 90;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[4].transform.position;
                        CityLevels[4].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 6:
                        GameUI.TotalTime = 100;
                        // Level 6 reuses spawn point 2, level 7 point 4 and level 8 point 0, so
                        // CityInstantiate needs only five entries.
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[2].transform.position;
                        CityLevels[5].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 7:
                        GameUI.TotalTime = 100;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[4].transform.position;
                        CityLevels[6].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 8:
                        GameUI.TotalTime = 110;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = CityInstantiate[0].transform.position;
                        CityLevels[7].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;

                }
            }


            if (PlayerPrefs.GetInt("VillageSelected") == 1)
            {
                Village.SetActive(true);
                switch (PlayerPrefs.GetInt("SelectLevel"))
                {
                    case 1:
                        GameUI.TotalTime = 60;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[0].transform.position;
                        VillageLevels[0].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 2:
                        GameUI.TotalTime = 60;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[1].transform.position;
                        VillageLevels[1].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 3:
                        // Village times match the city's for levels 1 and 2 and level 6 onward;
                        // levels 3, 4 and 5 use 80, 90 and 90.
                        GameUI.TotalTime = 80;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[2].transform.position;
                        VillageLevels[2].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 4:
                        GameUI.TotalTime = 90;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[3].transform.position;
                        VillageLevels[3].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 5:
                        GameUI.TotalTime = 90;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[4].transform.position;
                        VillageLevels[4].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 6:
                        GameUI.TotalTime = 100;
                        // Village levels 6, 7 and 8 reuse spawn points 2, 3 and 0.
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[2].transform.position;
                        VillageLevels[5].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 7:
                        GameUI.TotalTime = 100;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[3].transform.position;
                        VillageLevels[6].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;
                    case 8:
                        GameUI.TotalTime = 110;
                        dogs[PlayerPrefs.GetInt("DogSelected")].transform.position = VillageInstantiate[0].transform.position;
                        VillageLevels[7].SetActive(true);
                        dogs[PlayerPrefs.GetInt("DogSelected")].SetActive(true);
                        break;

                }
            }
        }
    }
}
