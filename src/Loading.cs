using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Splash screen: fills a bar from 0 to 100 at speed units per second, then loads MainMenu. For
/// example a speed of 25 loads after about 4 s.
/// </summary>
public class Loading : MonoBehaviour
{
   
    public Transform LoadingBar;
    public Transform TextLoading;
    [SerializeField] //work at inspector
    private float currentAmount;
    [SerializeField] //work at inspector
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // Clears the camera stop flag on each launch so the LookAtDog camera starts out free.
        PlayerPrefs.SetInt("CamStop", 0);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Chartboost.showInterstitial(CBLocation.Default);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (currentAmount < 100)
        {
            currentAmount += speed * Time.deltaTime;
            // The cast truncates, so 99.9 shows as "99%".
            TextLoading.GetComponent<Text>().text = ((int)currentAmount).ToString() + "%";
        }
        else
        {
            // Called every frame until the scene switch happens.
            SceneManager.LoadScene("MainMenu");
        }

        LoadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
    }
}
