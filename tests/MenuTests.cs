using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Animator Button(int index) =>
        GameObject.Find("Menu").transform.GetChild(0).GetChild(index).GetComponent<Animator>();

    [Fact]
    public void J1_Splash()
    {
        Host.Reset();
        PlayerPrefs.SetInt("CamStop", 1);
        Image bar = Scene.Make("Bar", typeof(Image)).GetComponent<Image>();
        Text text = Scene.Make("Text", typeof(Text)).GetComponent<Text>();
        Loading loading = Scene.Make("Loading", typeof(Loading)).GetComponent<Loading>();
        loading.LoadingBar = bar.transform;
        loading.TextLoading = text.transform;
        Host.Set(loading, "speed", 25f);

        Host.Run(2);
        Assert.Equal(0, PlayerPrefs.GetInt("CamStop"));
        Assert.Single(Chartboost.Shown);
        Assert.InRange(bar.fillAmount, 0.49f, 0.51f);
        Assert.Matches("^(49|50)%$", text.text);
        Assert.Equal("", SceneManager.GetActiveScene().name);

        Host.Run(2.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J2_Main_menu_intro()
    {
        Host.Reset();
        Host.Scene("MainMenu", Program.MainMenu);
        Host.Load("MainMenu");
        Host.Frame();
        Assert.True(Camera.main.GetComponent<Animator>().GetBool("Camstart"));
        Assert.False(Button(0).GetBool("mg"));
        GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Assert.Equal(1, InterstitialAd.Shown);

        Host.Run(12.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("CamStop"));
        Assert.True(Button(0).GetBool("mg") && Button(3).GetBool("challengetrig") && Button(4).GetBool("freetrig") && Button(1).GetBool("title"));

        Host.Load("MainMenu");
        Camera.main.transform.position = Vector3.zero;
        Host.Frame();
        Animator camera = Camera.main.GetComponent<Animator>();
        Assert.False(camera.GetBool("Camstart"));
        Assert.Equal(3, camera.speed);
        Assert.True(Button(0).GetBool("mg") && Button(3).GetBool("challengetrig") && Button(4).GetBool("freetrig") && Button(1).GetBool("title"));
        Assert.Equal(GameObject.Find("MainCamera").transform.position, Camera.main.transform.position);
    }
}
