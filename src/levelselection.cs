/*
 * Switches a level-select menu between two pages: NextButton hides Next and the first eight level
 * objects and shows Back, backbutton reverses that, and backBtn loads the "Vehicle Selection"
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelselection : MonoBehaviour
{
    public GameObject next;
    public GameObject Back;
    
    public GameObject[] Levels;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void NextButton()
    {
        Back.SetActive(true);
        next.SetActive(false);
        // Levels must hold at least eight entries.
        for (int i = 0; i < 8; i++)
        {
            Levels[i].SetActive(false);
        }


    }
    public void backBtn()
    {
        SceneManager.LoadScene("Vehicle Selection");
    }
    public void backbutton()
    {
        Back.SetActive(false);
        next.SetActive(true);

        for (int i = 0; i < 8; i++)
        {
            Levels[i].SetActive(true);
        }
    }
    
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
