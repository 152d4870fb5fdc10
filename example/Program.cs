// The start: plays the engine player's part and no more. It registers the main menu, launches the
// splash scene, runs 20 s of frames and prints the loading text as it changes and each scene that
// becomes active.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Host.Scene("MainMenu", MainMenu);
        // The splash scene's builder lambda fills this in, so it stays null until that scene is
        // built.
        Text loadingText = null;
        Host.Scene("Splash", () =>
        {
            var bar = new GameObject("LoadingBar");
            bar.AddComponent<Image>();
            loadingText = new GameObject("TextLoading").AddComponent<Text>();
            Loading loading = new GameObject("Loading").AddComponent<Loading>();
            loading.LoadingBar = bar.transform;
            loading.TextLoading = loadingText.transform;
            Host.Set(loading, "speed", 25f);
        });
        Host.Load("Splash");
        string scene = null, text = null;
        // 20 * 60 = 1200 passes of the loop, each one Host.Frame call.
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            // The check comes before Host.Frame, so the scene that Host.Load made active is
            // printed before the first frame runs.
            if (SceneManager.GetActiveScene().name != scene)
                Console.WriteLine("scene: " + (scene = SceneManager.GetActiveScene().name));
            Host.Frame();
            // The implicit bool of UnityEngine.Object is false for null or a destroyed Text, so
            // nothing is read once the splash text is gone.
            if (loadingText && loadingText.text != text)
                Console.WriteLine("loading: " + (text = loadingText.text));
        }
    }

    /// <summary>The objects MainMenu and GoogleMobileAdsDemoScript look up.</summary>
    public static void MainMenu()
    {
        // The MainCamera tag is what lets Camera.main find this object.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        var ads = new GameObject("ads");
        ads.AddComponent<GoogleMobileAdsDemoScript>();
        var rateNow = new GameObject("RateNow");
        // GameObject.Find only returns active objects, so RateNow can be reached only through the
        // field set below.
        rateNow.SetActive(false);
        var menu = new GameObject("Menu");
        var canvas = new GameObject("Canvas");
        canvas.transform.parent = menu.transform;
        foreach (string name in new[] { "Play", "Title", "Ads", "Challenge", "FreeMode" })
        {
            var button = new GameObject(name);
            button.AddComponent<Animator>();
            button.transform.parent = canvas.transform;
        }
        // Menu is active, so AddComponent passes the new behaviour to Host.Wake at once, and the
        // fields below are set after that call.
        MainMenu script = menu.AddComponent<MainMenu>();
        script.MainCamera = new GameObject("MainCamera");
        script.MainCamera.transform.position = new Vector3(0, 2, -10);
        script.RateNow = rateNow;
        script.Title = new GameObject("Title");
        script.challenge = new GameObject("challenge");
        script.freemode = new GameObject("freemode");
        script.ads = ads;
    }
}
