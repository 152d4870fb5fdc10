/*
 * xUnit tests drive the menu scripts through the Host harness: Scene registers a scene builder,
 * Load and Frame start it, Run advances time, and Click sends screen taps. Each test calls
 * Host.Reset first. It then works with shared static state such as PlayerPrefs, the ad counters
 * and Application.OpenedURLs, which the asserts read back as exact counts. The tests cover the
 * splash loader, the main menu intro and its skip path, the rate prompt, the mode buttons, the ads
 * and the older click-driven menu.
 */
using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Returns the Animator of the index-th child under the first child of "Menu". The tests use
    /// indices 0, 1, 3 and 4 to check the intro triggers.
    /// </summary>
    static Animator Button(int index) =>
        GameObject.Find("Menu").transform.GetChild(0).GetChild(index).GetComponent<Animator>();

    [Fact]
    public void Splash()
    {
        Host.Reset();
        // CamStop starts at 1 so the later assert shows the splash resetting it to 0.
        PlayerPrefs.SetInt("CamStop", 1);
        Image bar = Scene.Make("Bar", typeof(Image)).GetComponent<Image>();
        Text text = Scene.Make("Text", typeof(Text)).GetComponent<Text>();
        Loading loading = Scene.Make("Loading", typeof(Loading)).GetComponent<Loading>();
        loading.LoadingBar = bar.transform;
        loading.TextLoading = text.transform;
        Host.Set(loading, "speed", 25f);

        // With speed 25, the test expects the bar to be about half full after two seconds. The
        // text may read 49% or 50%, which allows rounding either way. No scene has loaded yet, so
        // the active name is empty.
        Host.Run(2);
        Assert.Equal(0, PlayerPrefs.GetInt("CamStop"));
        Assert.Single(Chartboost.Shown);
        Assert.InRange(bar.fillAmount, 0.49f, 0.51f);
        Assert.Matches("^(49|50)%$", text.text);
        Assert.Equal("", SceneManager.GetActiveScene().name);

        // Another 2.1 seconds takes the loader past completion, and MainMenu becomes active.
        Host.Run(2.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Main_menu_intro()
    {
        Host.Reset();
        Host.Scene("MainMenu", Program.MainMenu);
        Host.Load("MainMenu");
        Host.Frame();
        // The first load plays the camera intro, so the button triggers are still off.
        Assert.True(Camera.main.GetComponent<Animator>().GetBool("Camstart"));
        Assert.False(Button(0).GetBool("mg"));
        GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Assert.Equal(1, InterstitialAd.Shown);

        // After 12.1 seconds the intro has finished: CamStop is stored and all four button flags
        // are set.
        Host.Run(12.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("CamStop"));
        Assert.True(Button(0).GetBool("mg") && Button(3).GetBool("challengetrig") && Button(4).GetBool("freetrig") && Button(1).GetBool("title"));

        // The second load sees CamStop at 1 and skips the intro. The camera is moved to zero
        // first, so the snap to MainCamera's position is really tested.
        Host.Load("MainMenu");
        Camera.main.transform.position = Vector3.zero;
        Host.Frame();
        Animator camera = Camera.main.GetComponent<Animator>();
        Assert.False(camera.GetBool("Camstart"));
        Assert.Equal(3, camera.speed);
        Assert.True(Button(0).GetBool("mg") && Button(3).GetBool("challengetrig") && Button(4).GetBool("freetrig") && Button(1).GetBool("title"));
        Assert.Equal(GameObject.Find("MainCamera").transform.position, Camera.main.transform.position);
    }

    /// <summary>
    /// One frame after loading lets the menu run its start logic before it is returned.
    /// </summary>
    static MainMenu StartMenu()
    {
        Host.Load("MainMenu");
        Host.Frame();
        return GameObject.Find("Menu").GetComponent<MainMenu>();
    }

    [Fact]
    public void Rate_us_prompt()
    {
        Host.Reset();
        Host.Scene("MainMenu", Program.MainMenu);
        MainMenu menu = StartMenu();
        // The prompt must appear within the first two starts.
        for (int starts = 1; !menu.RateNow.activeSelf; starts++)
        {
            Assert.True(starts < 3);
            menu = StartMenu();
        }
        // After No, the prompt stays hidden for two starts and shows again on the third. Yes then
        // opens one URL containing "details".
        menu.No();
        Assert.False(menu.RateNow.activeSelf);
        Assert.False(StartMenu().RateNow.activeSelf);
        Assert.False(StartMenu().RateNow.activeSelf);
        menu = StartMenu();
        Assert.True(menu.RateNow.activeSelf);
        menu.Yes();
        Assert.False(menu.RateNow.activeSelf);
        Assert.Contains("details", Application.OpenedURLs.Single());
    }

    [Fact]
    public void More_games()
    {
        Host.Reset();
        Scene.Make("Menu", typeof(MainMenu)).GetComponent<MainMenu>().MoreGames();
        Assert.Contains("developer", Application.OpenedURLs.Single());
    }

    [Fact]
    public void Challenge()
    {
        Host.Reset();
        Host.Scene("MainMenu", Program.MainMenu);
        MainMenu menu = StartMenu();
        menu.Challenge();
        Assert.Equal(1, InterstitialAd.Shown);
        // A second call raises the count to 2, so an interstitial is ready again after Challenge
        // showed one.
        menu.ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Assert.Equal(2, InterstitialAd.Shown);
        // Challenge sets LevelMode and AreaCanvas to 1 and clears FreeMode and DogCanvas.
        Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { "FreeMode", "LevelMode", "AreaCanvas", "DogCanvas" }.Select(PlayerPrefs.GetInt));
        // The scene switch only shows as active after the next frame.
        Host.Frame();
        Assert.Equal("LevelandDog", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Free_mode()
    {
        Host.Reset();
        Host.Scene("MainMenu", Program.MainMenu);
        // rotatecheck is static, so it is cleared to prove FreeMode sets it.
        LevelSelection_Script.rotatecheck = false;
        StartMenu().FreeMode();
        Assert.Equal(1, InterstitialAd.Shown);
        Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { "FreeMode", "LevelMode", "AreaCanvas", "DogCanvas" }.Select(PlayerPrefs.GetInt));
        Assert.True(LevelSelection_Script.rotatecheck);
        Host.Frame();
        Assert.Equal("LevelandDog", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Google_ads()
    {
        Host.Reset();
        Host.Scene("MainMenu", () => Scene.Make("ads", typeof(GoogleMobileAdsDemoScript)));
        Host.Load("MainMenu");
        Host.Frame();
        // The first load shows one banner, and that banner is live.
        Assert.Equal((1, 1), (BannerView.Shown, BannerView.Live));

        var ads = GameObject.Find("ads").GetComponent<GoogleMobileAdsDemoScript>();
        ads.RequestInterstitial();
        ads.ShowInterstitial();
        Assert.Equal(1, InterstitialAd.Shown);
        // Console output is captured because the second ShowInterstitial fails with only a logged
        // message, since the loaded ad was used.
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        ads.ShowInterstitial();
        Console.SetOut(stdout);
        Assert.Equal(1, InterstitialAd.Shown);
        Assert.Contains("Interstitial is not ready yet.", log.ToString());

        // Ad-free: no new banner loads; the one from before stays up.
        PlayerPrefs.SetInt("AdFree", 1);
        Host.Load("MainMenu");
        Host.Frame();
        Assert.Equal((1, 1), (BannerView.Shown, BannerView.Live));

        // The reward adds 100 cash, so 5 becomes 105.
        PlayerPrefs.SetInt("Cash", 5);
        RewardBasedVideoAd.Instance.Show();
        Assert.Equal(105, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void Old_menu()
    {
        Host.Reset();
        Screen.width = 2048;
        Screen.height = 1536;
        GameObject menu = Scene.Make("Menu", typeof(AudioSource), typeof(MenuScript));
        var sound = new AudioClip();
        menu.GetComponent<MenuScript>().sound = sound;
        AudioSource audio = menu.GetComponent<AudioSource>();
        Host.Frame();
        Assert.True(audio.isPlaying);

        // Button centres in the 1024 x 768 layout, doubled for the screen, with y up from the bottom.
        Host.Click(new Vector2(2 * 297, 1536 - 2 * 644));
        Host.Click(new Vector2(2 * 727, 1536 - 2 * 644));
        // The short run lets both clicks open their URLs in order: developer first, then details.
        Host.Run(0.1f);
        Assert.Equal(2, Application.OpenedURLs.Count);
        Assert.Contains("developer", Application.OpenedURLs[0]);
        Assert.Contains("details", Application.OpenedURLs[1]);

        // The centre button at (1024, 594) adds a third one-shot. The busy indicator and the
        // GamePlay scene only come after more than 0.5 seconds.
        Host.Click(new Vector2(2 * 512, 1536 - 2 * 471));
        Host.Run(0.5f);
        Assert.Equal(3, audio.PlayedOneShots.Count);
        Assert.False(Handheld.IndicatorStarted);
        Host.Run(0.6f);
        Assert.True(Handheld.IndicatorStarted);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }
}
