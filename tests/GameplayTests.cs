using System.Linq;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    static GameObject[] Many(string name, int count, params System.Type[] components) =>
        Enumerable.Range(0, count).Select(i => Scene.Make(name + i, components)).ToArray();

    static GameObject[] Off(GameObject[] objects)
    {
        foreach (GameObject o in objects) o.SetActive(false);
        return objects;
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

    static GameObject Put(GameObject o, float x, float y, float z, string tag = "Untagged")
    {
        o.transform.position = new Vector3(x, y, z);
        o.tag = tag;
        return o;
    }

    static bool[] Active(GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

    static GameUI Hud()
    {
        GameUI ui = Scene.Make("HUD", typeof(GameUI)).GetComponent<GameUI>();
        ui.PauseDialog = Scene.Hidden("PauseDialog");
        ui.PauseButton = Scene.Make("PauseButton");
        ui.Timetext = Scene.Make("Timetext", typeof(Text)).GetComponent<Text>();
        ui.TaskFreeMode = Scene.Hidden("TaskFreeMode");
        ui.GameOver = Scene.Hidden("GameOver");
        ui.Controls = Many("Control", 7);
        ui.TaskBar = Scene.Hidden("TaskBar");
        for (int i = 0; i < 16; i++) Scene.Child(ui.TaskBar, "Task" + i).SetActive(false);
        ui.HealthUI = Many("Health", 4, typeof(enemyhit));
        foreach (GameObject h in ui.HealthUI) h.GetComponent<enemyhit>().HitUI = Scene.Make("HitUI", typeof(Image)).GetComponent<Image>();
        ui.DogRun = Scene.Make("DogRun");
        ui.DogRun2 = Scene.Make("DogRun2");
        ui.DogRun3 = Scene.Make("DogRun3");
        ui.DogRun4 = Scene.Make("DogRun4");
        ui.FreeModeActive = Scene.Hidden("FreeModeActive");
        ui.PissingB = Many("Pee", 4);
        ui.ShittingB = Many("Poop", 4);
        ui.ads = Scene.Make("ads", typeof(GoogleMobileAdsDemoScript));
        ui.SensitivitySlider = Scene.Make("SensitivitySlider", typeof(Image));
        ui.Slider = Scene.Make("Slider", typeof(Slider));
        return ui;
    }

    static void Level(int levelMode, int city, int level, int dog)
    {
        PlayerPrefs.SetInt("LevelMode", levelMode);
        PlayerPrefs.SetInt("FreeMode", 1 - levelMode);
        PlayerPrefs.SetInt("CitySelected", city);
        PlayerPrefs.SetInt("VillageSelected", 1 - city);
        PlayerPrefs.SetInt("SelectLevel", level);
        PlayerPrefs.SetInt("DogSelected", dog);
    }

    static readonly float[][] LevelTimes = { new float[] { 60, 60, 80, 90, 90, 100, 100, 110 }, new float[] { 60, 60, 60, 80, 90, 100, 100, 110 } };

    [Fact]
    public void Level_setup()
    {
        foreach ((int mode, int city, int level) in Enumerable.Range(0, 16).Select(i => (1, i / 8, i % 8 + 1)).Append((0, 1, 1)))
        {
            Host.Reset();
            Level(mode, city, level, 2);
            GameUI.TotalTime = -1;
            ActiveSelectedDog setup = Scene.Make("Setup", typeof(ActiveSelectedDog)).GetComponent<ActiveSelectedDog>();
            setup.City = Scene.Hidden("City");
            setup.Village = Scene.Hidden("Village");
            setup.dogs = Off(Many("Dog", 4));
            setup.CityLevels = Off(Many("CityLevel", 8));
            setup.VillageLevels = Off(Many("VillageLevel", 8));
            setup.CityInstantiate = Many("CitySpawn", 5);
            setup.VillageInstantiate = Many("VillageSpawn", 5);
            for (int i = 0; i < 5; i++) setup.CityInstantiate[i].transform.position = setup.VillageInstantiate[i].transform.position = new Vector3(i + 1, 0, 0);
            Host.Frame();

            GameObject[] levels = city == 1 ? setup.CityLevels : setup.VillageLevels;
            Assert.Equal(mode == 1, (city == 1 ? setup.City : setup.Village).activeSelf);
            Assert.False((city == 1 ? setup.Village : setup.City).activeSelf);
            Assert.Equal(Enumerable.Range(1, 8).Select(l => mode == 1 && l == level), Active(levels));
            Assert.Equal(new[] { false, false, mode == 1, false }, Active(setup.dogs));
            Assert.Equal(mode == 1 ? LevelTimes[city][level - 1] : -1, GameUI.TotalTime);
            if (mode == 1) Assert.NotEqual(0, setup.dogs[2].transform.position.x);
        }
    }

    [Fact]
    public void HUD_start_and_task()
    {
        Host.Reset();
        Level(1, 1, 3, 2);
        GameUI.TotalTime = 60;
        GameUI ui = Hud();
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(HeyzapAds.Started && HZInterstitialAd.IsAvailable());
        Assert.Equal((0.5f, 0.5f), (ui.SensitivitySlider.GetComponent<Image>().fillAmount, ui.Slider.GetComponent<Slider>().value));
        Assert.DoesNotContain(true, Active(ui.Controls));
        Assert.True(ui.TaskBar.activeSelf && !ui.TaskFreeMode.activeSelf);
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 10), ui.TaskBar.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));

        ui.CloseTaskDialogue();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.TaskBar.activeSelf);
        Assert.DoesNotContain(false, Active(ui.Controls));
        Assert.Equal(new[] { false, false, true, false }, Active(ui.PissingB));
        Assert.Equal(new[] { false, false, true, false }, Active(ui.ShittingB));

        Host.Reset();
        Level(1, 0, 3, 0);
        ui = Hud();
        Host.Frame();
        Assert.Equal(Enumerable.Range(0, 16).Select(i => i == 2), ui.TaskBar.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));

        Host.Reset();
        Level(0, 0, 3, 0);
        ui = Hud();
        Host.Frame();
        Assert.True(ui.TaskFreeMode.activeSelf && ui.FreeModeActive.activeSelf && !ui.TaskBar.activeSelf);
        ui.CloseTaskDialogue();
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.TaskFreeMode.activeSelf);
        Assert.Equal(Enumerable.Range(0, 7).Select(i => i != 6), Active(ui.Controls));
        Assert.Equal(new[] { true, false, false, false }, Active(ui.PissingB));
        Assert.Equal(new[] { true, false, false, false }, Active(ui.ShittingB));
    }

    [Fact]
    public void Countdown_and_time_out()
    {
        Host.Reset();
        Level(1, 1, 1, 0);
        GameUI.TotalTime = 65;
        GameUI ui = Hud();
        Host.Frame();
        ui.CloseTaskDialogue();
        Host.Run(0.5f);
        Assert.Equal("1:04", ui.Timetext.text);
        Assert.False(ui.GameOver.activeSelf);

        GameUI.TotalTime = 0.1f;
        Host.Run(0.2f);
        Assert.Equal("0:00", ui.Timetext.text);
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.GameOver.activeSelf && !ui.Controls[4].activeSelf && ui.Controls[3].activeSelf);
        Assert.False(ui.DogRun.activeSelf || ui.DogRun2.activeSelf || ui.DogRun3.activeSelf || ui.DogRun4.activeSelf);
        Host.Run(1);
        Assert.Equal(1, InterstitialAd.Shown);
    }

    [Fact]
    public void Health_loss()
    {
        Host.Reset();
        Level(1, 0, 1, 1);
        GameUI.TotalTime = 60;
        GameUI ui = Hud();
        Host.Frame();
        ui.CloseTaskDialogue();
        ui.HealthUI[0].GetComponent<enemyhit>().HitUI.fillAmount = 0;
        Host.Run(0.5f);
        Assert.False(ui.GameOver.activeSelf);

        ui.HealthUI[1].GetComponent<enemyhit>().HitUI.fillAmount = 0;
        Host.Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.GameOver.activeSelf && !ui.Controls[4].activeSelf);
        Assert.True(ui.DogRun.activeSelf && !ui.DogRun2.activeSelf);
        Assert.Equal(1, InterstitialAd.Shown);
    }

    [Fact]
    public void Pause_and_sensitivity()
    {
        Host.Reset();
        Level(1, 0, 1, 0);
        GameUI.TotalTime = 60;
        GameUI ui = Hud();
        Host.Frame();
        ui.CloseTaskDialogue();
        ui.Pause();
        Assert.Equal(1, HZInterstitialAd.Shown);
        Assert.False(ui.PauseDialog.activeSelf);
        Host.Run(0.45f);
        Assert.True(ui.PauseDialog.activeSelf && !ui.PauseButton.activeSelf && !ui.DogRun.activeSelf);
        Assert.Equal(0, Time.timeScale);
        string shown = ui.Timetext.text;
        ui.SensitivitySlider.GetComponent<Image>().fillAmount = 0.7f;
        Host.Run(1);
        Assert.Equal(7, PlayerPrefs.GetFloat("Sens"), 3);
        Assert.Equal(shown, ui.Timetext.text);

        ui.PauseDialogClose();
        Assert.Equal(1, Time.timeScale);
        Assert.True(!ui.PauseDialog.activeSelf && ui.PauseButton.activeSelf);

        ui.Pause();
        Assert.True(ui.PauseDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((2, 1), (HZInterstitialAd.Fetched, HZInterstitialAd.Shown));
    }

    [Fact]
    public void Leave_the_level()
    {
        Host.Reset();
        Level(1, 0, 1, 0);
        PlayerPrefs.SetFloat("Sens", 7);
        LevelSelection_Script.rotatecheck = true;
        GameUI ui = Hud();
        Host.Frame();
        ui.MainMenu();
        Assert.Equal(0.7f, ui.SensitivitySlider.GetComponent<Image>().fillAmount, 3);
        Assert.False(LevelSelection_Script.rotatecheck);
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

        ui = Hud();
        Host.Frame();
        ui.Resart();
        Assert.Equal(0.7f, ui.SensitivitySlider.GetComponent<Image>().fillAmount, 3);
        Host.Frame();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);

        LevelSelection_Script.rotatecheck = true;
        ui = Hud();
        Host.Frame();
        ui.GoToNextLevel();
        Host.Frame();
        Assert.Equal("LevelandDog", SceneManager.GetActiveScene().name);
        Assert.False(LevelSelection_Script.rotatecheck);
    }

    static readonly string[] Breeds = { "dog GS 1", "Dobermann", "Dalmatian", "Buldog" };

    static DodChange Dogs()
    {
        DodChange change = Scene.Make("DogChange", typeof(DodChange)).GetComponent<DodChange>();
        change.Dogs = Breeds.Select(b => Scene.Make(b, typeof(Animation), typeof(AudioSource), typeof(MouseLook))).ToArray();
        change.DogJoystick = Many("Joystick", 4, typeof(EasyJoystick));
        change.DogBark = new AudioClip();
        change.PissingB = Many("Pee", 4, typeof(Button));
        change.ShittingB = Many("Poop", 4, typeof(Button));
        change.BarkB = Scene.Make("Bark", typeof(Button));
        change.JumpB = Scene.Make("Jump", typeof(Button));
        change.AttackB = Scene.Make("Attack", typeof(Button));
        return change;
    }

    static string[] Playing(DodChange change, params string[] clips) =>
        change.Dogs.Select((d, i) => d.GetComponent<Animation>().IsPlaying(clips[i]) ? clips[i] : "-").ToArray();

    static bool[] Buttons(DodChange change) =>
        change.PissingB.Concat(change.ShittingB).Append(change.BarkB).Append(change.JumpB).Append(change.AttackB)
            .Select(b => b.GetComponent<Button>().enabled).ToArray();

    [Fact]
    public void Dog_actions()
    {
        Host.Reset();
        DodChange change = Dogs();
        Host.Frame();

        change.LoppPissing();
        string[] pee = { "lopp Pissing", "Pising", "lopp Pissing", "Pissing" };
        Assert.Equal(pee, Playing(change, pee));
        Assert.DoesNotContain(true, change.DogJoystick.Select(j => j.GetComponent<EasyJoystick>().isActivated));
        Assert.DoesNotContain(true, Buttons(change));
        Host.Run(3.1f);
        Assert.True(change.Dogs[3].GetComponent<Animation>().IsPlaying("End Pissing"));
        Host.Run(2);
        string[] idle = { "idle1", "idle1", "Idled", "Idle" };
        Assert.Equal(idle, Playing(change, idle));
        Assert.DoesNotContain(false, change.DogJoystick.Select(j => j.GetComponent<EasyJoystick>().isActivated));
        Assert.DoesNotContain(true, Buttons(change));
        Host.Run(1);
        Assert.DoesNotContain(false, Buttons(change));

        change.loppShitting();
        string[] poop = { "lopp Shitting", "Shitting", "lopp Shitting", "Shitting" };
        Assert.Equal(poop, Playing(change, poop));
        Host.Run(6.1f);
        Assert.DoesNotContain(false, Buttons(change));

        change.Howling();
        Assert.All(change.Dogs, d => Assert.True(d.GetComponent<Animation>().IsPlaying("Barking")));
        Assert.All(change.Dogs, d => Assert.Equal(new[] { change.DogBark }, d.GetComponent<AudioSource>().PlayedOneShots));
        Assert.DoesNotContain(true, Buttons(change));
        Host.Run(2.1f);
        Assert.DoesNotContain(false, Buttons(change));

        change.Attack();
        Assert.All(change.Dogs, d => Assert.True(d.GetComponent<Animation>().IsPlaying("Attack")));
        Assert.All(change.Dogs, d => Assert.Equal(2, d.GetComponent<AudioSource>().PlayedOneShots.Count));
        Host.Run(2.1f);
        Assert.DoesNotContain(false, Buttons(change));

        change.JumpHigh();
        Assert.All(change.Dogs, d => Assert.True(d.GetComponent<Animation>().IsPlaying("Jump High")));
        Host.Run(5.9f);
        Assert.DoesNotContain(true, Buttons(change));
        Host.Run(0.2f);
        Assert.DoesNotContain(false, Buttons(change));

        change.Run();
        string[] run = { "run", "run", "Run", "Run" };
        Assert.Equal(run, Playing(change, run));
    }

    [Fact]
    public void Look_sensitivity()
    {
        Host.Reset();
        DodChange change = Dogs();
        foreach ((float sens, float x) in new[] { (0f, 0f), (0.5f, 1f), (1.5f, 2f), (2.5f, 3f), (3.2f, 4f), (4.5f, 5f), (5.5f, 6f), (6.5f, 7f), (7.5f, 8f), (10f, 9f) })
        {
            PlayerPrefs.SetFloat("Sens", sens);
            Host.Frame();
            Assert.All(change.Dogs, d => Assert.Equal(x, d.GetComponent<MouseLook>().sensitivityX));
        }
    }

    [Fact]
    public void Joystick_animation()
    {
        Host.Reset();
        EasyJoystick stick = Scene.Make("Move_Turn_Joystick", typeof(EasyJoystick)).GetComponent<EasyJoystick>();
        GameObject sound = Scene.Hidden("RunSound"), dust1 = Scene.Hidden("Dust1"), dust2 = Scene.Hidden("Dust2");
        Animation[] dogs = new[] { "dog GS 1", "Buldog" }.Select(name =>
        {
            JoystickEvent events = Scene.Make(name, typeof(Animation), typeof(JoystickEvent)).GetComponent<JoystickEvent>();
            events.runSound = sound;
            events.Joysticactive = stick.gameObject;
            events.DustParticle1 = dust1;
            events.DustParticle2 = dust2;
            return events.GetComponent<Animation>();
        }).ToArray();
        Host.Touch(new Touch { fingerId = 1, position = new Vector2(200, 200), phase = TouchPhase.Began });
        Host.Frame();

        Host.Touch(new Touch { fingerId = 1, position = new Vector2(200, 300), phase = TouchPhase.Moved });
        Host.Frame();
        Assert.True(dogs[0].IsPlaying("run") && dogs[1].IsPlaying("Run"));
        Assert.True(dust1.activeSelf && dust2.activeSelf && sound.activeSelf && JoystickEvent.joyStickPressed);
        Assert.Equal(new Vector2(40, 20), stick.speed);

        Host.Touch(new Touch { fingerId = 1, position = new Vector2(200, 150), phase = TouchPhase.Moved });
        Host.Frame();
        Assert.True(dogs[0].IsPlaying("walk") && dogs[1].IsPlaying("Walk Back"));
        Assert.False(dust1.activeSelf || dust2.activeSelf);

        Host.Touch(new Touch { fingerId = 1, position = new Vector2(250, 200), phase = TouchPhase.Moved });
        Host.Frame();
        Assert.True(dogs[0].IsPlaying("walk") && dogs[1].IsPlaying("Walk Back"));
        Assert.Equal(new Vector2(40, 15), stick.speed);

        Host.Touch(new Touch { fingerId = 1, position = new Vector2(250, 200), phase = TouchPhase.Ended });
        Host.Frame();
        Assert.True(dogs[0].IsPlaying("idle1") && dogs[1].IsPlaying("Idle"));
        Assert.Equal(0.5f, dogs[0]["idle1"].speed);
        Assert.False(dust1.activeSelf || sound.activeSelf || JoystickEvent.joyStickPressed);

        MyprefebScript.Pissing = true;
        Host.Run(4.9f);
        Assert.False(stick.isActivated);
        Host.Run(0.2f);
        Assert.True(stick.isActivated);
        Assert.False(MyprefebScript.Pissing || myprefabshit.shitting);
        myprefabshit.shitting = true;
        Host.Run(4.8f);
        Assert.True(myprefabshit.shitting && !stick.isActivated);
    }

    static Arrow Pointer(int levelMode, int city, int level)
    {
        Host.Reset();
        Level(levelMode, city, level, 0);
        Arrow arrow = Scene.Make("Arrow", typeof(Arrow)).GetComponent<Arrow>();
        arrow.target = Many("Target", 16).Select(t => t.transform).ToArray();
        return arrow;
    }

    [Fact]
    public void Objective_arrow()
    {
        Arrow arrow = Pointer(1, 0, 2);
        Put(arrow.target[1].gameObject, 10, 0, 0, "PissV");
        GameObject poopTarget = Put(arrow.target[2].gameObject, 0, 0, 10, "ShitV");
        Put(Scene.Child(poopTarget, "ShitCube", typeof(shitCubeDestroy), typeof(Collider)), 0, 0, 10).GetComponent<Collider>().isTrigger = true;
        GameObject poop = Put(Scene.Make("Poop", typeof(Collider)), 0, 0, -10, "Shit");
        Host.Frame();
        Near(new Vector3(1, 0, 0), arrow.transform.forward);
        PlayerPrefs.SetInt("Pissed", 1);
        Host.Frame();
        Near(new Vector3(0, 0, 1), arrow.transform.forward);
        Assert.True(arrow.gameObject.activeSelf);
        poop.transform.position = new Vector3(0, 0, 10);
        Host.Run(0.05f);
        Assert.Equal(1, PlayerPrefs.GetInt("Shitted"));
        Assert.False(poopTarget.activeSelf || arrow.gameObject.activeSelf);

        arrow = Pointer(1, 1, 1);
        Put(arrow.target[8].gameObject, 10, 0, 0);
        Host.Frame();
        Near(new Vector3(0, 0, 1), arrow.transform.forward);
        arrow.target[8].tag = "PissC";
        Host.Frame();
        Near(new Vector3(1, 0, 0), arrow.transform.forward);

        arrow = Pointer(1, 1, 3);
        Host.Frame();
        Assert.False(arrow.gameObject.activeSelf);
        arrow = Pointer(0, 1, 1);
        Host.Frame();
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void Free_mode_camera()
    {
        Host.Reset();
        PlayerPrefs.SetInt("FreeMode", 1);
        PlayerPrefs.SetInt("Entered", 1);
        DogApperance.CamCheck = false;
        dogcam cam = Scene.Make("Camera", typeof(dogcam)).GetComponent<dogcam>();
        cam.DogCamLook = Put(Scene.Make("DogCamLook"), 1, 2, 3);
        cam.DogCamLook.transform.rotation = Quaternion.Euler(0, 90, 0);
        cam.CamLook = Many("CamLook", 2);
        Put(cam.CamLook[1], 5, 0, 0).transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Frame();
        Near(new Vector3(0.1f, 0.2f, 0.3f), cam.transform.position);
        Host.Run(3);
        Near(new Vector3(1, 2, 3), cam.transform.position);
        Near(new Vector3(1, 0, 0), cam.transform.forward);

        DogApperance.CamCheck = true;
        Host.Run(3);
        Near(new Vector3(5, 0, -6.5f), cam.transform.position);
        Near(new Vector3(0, 0, -1), cam.transform.forward);

        PlayerPrefs.SetInt("FreeMode", 0);
        cam.transform.position = new Vector3(9, 9, 9);
        Host.Run(1);
        Near(new Vector3(9, 9, 9), cam.transform.position);
    }

    [Fact]
    public void Intro_walk()
    {
        Host.Reset();
        dogmove walk = Scene.Make("Dog", typeof(dogmove)).GetComponent<dogmove>();
        walk.target = Put(Scene.Make("Target"), 0, 0, 10).transform;
        walk.playerTarget = new[] { "GermanShepherd", "DobermannLP", "DalmatianLP", "Buldog_LowPoly" }.Select(n => Scene.Make(n, typeof(Animation))).ToArray();
        walk.playerTarget[0].tag = "Player";
        Animation[] clips = walk.playerTarget.Select(p => p.GetComponent<Animation>()).ToArray();
        Host.Run(1);
        Near(new Vector3(0, 0, 2.5f), walk.transform.position);
        Assert.True(clips[0].IsPlaying("walk") && clips[1].IsPlaying("Walk") && clips[2].IsPlaying("Walk") && clips[3].IsPlaying("Walk"));
        Host.Run(3.5f);
        Assert.InRange(walk.transform.position.z, 9, 9.05f);
        Assert.True(clips[0].IsPlaying("idle1") && clips[1].IsPlaying("Idle") && clips[2].IsPlaying("Idled") && clips[3].IsPlaying("Idle"));
    }

    static void Bite(GameObject teeth, GameObject figure, int times)
    {
        for (int i = 0; i < times; i++)
        {
            teeth.transform.position = figure.transform.position;
            Host.Frame();
            teeth.transform.position = new Vector3(0, -50, 0);
            Host.Frame();
        }
    }

    static GameObject Teeth()
    {
        GameObject teeth = Put(Scene.Make("Teeth", typeof(Collider)), 0, -50, 0, "Hit");
        teeth.GetComponent<Collider>().isTrigger = true;
        return teeth;
    }

    static GameObject Figure(string name, System.Type script) => Put(Scene.Make(name, typeof(Animator), typeof(Collider), script), 0, 0, 0, name);

    static Transform Point(float z) => Put(Scene.Make("Point"), 0, 0, z).transform;

    [Fact]
    public void Pedestrians()
    {
        Host.Reset();
        PlayerPrefs.SetInt("Hitebydog", 3);
        GameObject teeth = Teeth(), person = Figure("Person8", typeof(Person1));
        person.GetComponent<Person1>().point1 = Point(6);
        person.GetComponent<Person1>().point2 = Point(-6);
        Animator animator = person.GetComponent<Animator>();
        Host.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Hitebydog"));
        Assert.True(animator.GetBool("Walk") && animator.GetFloat("speed") == 0.2f && person.transform.position.z > 2);
        Host.Run(2);
        Assert.Equal(0.17f, animator.GetFloat("speed"));
        Bite(teeth, person, 2);
        Assert.Equal(0, PlayerPrefs.GetInt("Hitted"));
        Bite(teeth, person, 1);
        Assert.Equal((1, 8), (PlayerPrefs.GetInt("Hitted"), PlayerPrefs.GetInt("Hitebydog")));
        Assert.Equal(0.8f, animator.GetFloat("speed"));

        Host.Reset();
        teeth = Teeth();
        person = Figure("Person1", typeof(Person1));
        person.GetComponent<Person1>().point1 = Point(6);
        person.GetComponent<Person1>().point2 = Point(-6);
        GameObject bystander = Put(Figure("Person2", typeof(Person1)), 20, 0, 0, "Person2");
        animator = person.GetComponent<Animator>();
        Host.Run(1);
        Assert.Equal(0.25f, animator.GetFloat("speed"));
        Bite(teeth, person, 3);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Hitted"), PlayerPrefs.GetInt("Hitebydog")));
        Assert.Equal(0.75f, animator.GetFloat("speed"));
        Host.Run(1);
        Assert.False(person.activeSelf);
        Assert.True(bystander.activeSelf);
    }

    [Fact]
    public void Dummies()
    {
        Host.Reset();
        PlayerPrefs.SetInt("Hittbydog", 3);
        GameObject teeth = Teeth();
        GameObject figure = Figure("Dummy1", typeof(dummy));
        figure.GetComponent<dummy>().point1 = Point(6);
        figure.GetComponent<dummy>().point2 = Point(-6);
        GameObject bystander = Put(Figure("Dummy2", typeof(dummy)), 20, 0, 0, "Dummy2");
        Animator animator = figure.GetComponent<Animator>();
        Host.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Hittbydog"));
        Assert.Equal(0.17f, animator.GetFloat("speed"));
        Near(Vector3.zero, figure.transform.position);

        Bite(teeth, figure, 2);
        Assert.Equal(0, PlayerPrefs.GetInt("Hittbydog"));
        Bite(teeth, figure, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("Hittbydog"));
        Assert.Equal(0.75f, animator.GetFloat("speed"));
        Assert.True(animator.GetBool("Walk") && figure.transform.position.z > 0);
        Host.Run(2);
        Assert.False(figure.activeSelf);
        Assert.InRange(figure.transform.position.z, 5, 6);
        Assert.True(bystander.activeSelf);

        Host.Reset();
        teeth = Teeth();
        figure = Figure("Dummy6", typeof(dummy));
        figure.GetComponent<dummy>().point1 = Point(6);
        figure.GetComponent<dummy>().point2 = Point(-6);
        Host.Frame();
        Bite(teeth, figure, 3);
        Assert.Equal(6, PlayerPrefs.GetInt("Hittbydog"));
        Host.Run(6);
        Assert.False(figure.activeSelf);
    }

    [Fact]
    public void Poop_target()
    {
        Host.Reset();
        GameObject target = Scene.Make("PoopTarget");
        Scene.Child(target, "Cube", typeof(shitCubeDestroy), typeof(Collider)).GetComponent<Collider>().isTrigger = true;
        Scene.Make("Stone", typeof(Collider));
        Host.Frame();
        Assert.True(target.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Shitted"));
        Put(Scene.Make("Poop", typeof(Collider)), 0, 0, 0, "Shit");
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Shitted"));
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void Ball_reset()
    {
        Host.Reset();
        GameObject ball = Scene.Make("Ball", typeof(Collider), typeof(Rigidbody), typeof(ResetPosition_Script));
        Rigidbody body = ball.GetComponent<Rigidbody>();
        GameObject other = Put(Scene.Make("Crate", typeof(Collider)), 0, 0, -9);
        Host.Frame();
        foreach (string tag in new[] { "Untagged", "Player", "Box9" })
        {
            Put(other, 0, 0, -9, tag);
            Host.Frame();
            Put(ball, 5, 0, 0);
            body.velocity = body.angularVelocity = new Vector3(3, 0, 0);
            other.transform.position = ball.transform.position;
            Host.Frame();
            Assert.Equal(tag == "Untagged", body.velocity != Vector3.zero || body.angularVelocity != Vector3.zero);
            Host.Run(4.9f);
            Near(new Vector3(5, 0, 0), ball.transform.position);
            Host.Run(0.2f);
            Near(tag == "Untagged" ? new Vector3(5, 0, 0) : Vector3.zero, ball.transform.position);
        }
    }

    [Fact]
    public void Star()
    {
        Host.Reset();
        star s = Scene.Make("Star", typeof(Collider), typeof(star)).GetComponent<star>();
        s.cube = Scene.Make("Cube");
        GameObject dog = Put(Scene.Make("Dog", typeof(Collider)), 0, 0, 9);
        Host.Frame();
        Assert.False(s.cube.activeSelf);
        dog.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(s.cube.activeSelf);
        Host.Run(1.9f);
        Assert.True(s.cube.activeSelf);
        Host.Run(0.2f);
        Assert.False(s.cube.activeSelf);
    }

    [Fact]
    public void Spinning_weapon()
    {
        Host.Reset();
        GameObject weapon = Scene.Make("Weapon", typeof(Weapon_Rotation));
        weapon.transform.rotation = Quaternion.Euler(30, 0, 0);
        Vector3 forward = weapon.transform.forward;
        Host.Run(0.9f);
        Near(Quaternion.Euler(0, 90, 0) * forward, weapon.transform.forward);
    }

    [Fact]
    public void Swipe_camera()
    {
        Host.Reset();
        GameObject view = Scene.Make("View", typeof(swipecam));
        Host.Touch(new Touch { fingerId = 0, position = new Vector2(500, 300), phase = TouchPhase.Began });
        Host.Frame();
        Host.Touch(new Touch { fingerId = 0, position = new Vector2(400, 300), phase = TouchPhase.Moved });
        Host.Run(1);
        Near(new Vector3(0, 340, 0), view.transform.eulerAngles);
    }

    [Fact]
    public void Touchpads()
    {
        Host.Reset();
        Put(Scene.Make("Main Camera", typeof(Camera)), 0, 0, 0, "MainCamera");
        CNTouchpad pad = Scene.Make("Touchpad", typeof(CNTouchpad)).GetComponent<CNTouchpad>();
        CNThrowableTouchpad thrown = Scene.Make("Throwable", typeof(CNThrowableTouchpad)).GetComponent<CNThrowableTouchpad>();
        var moves = new System.Collections.Generic.List<Vector2>();
        bool lifted = false;
        pad.ControllerMovedEvent += (axis, control) => moves.Add(axis);
        pad.FingerLiftedEvent += control => lifted = true;
        Host.Touch(new Touch { fingerId = 3, position = new Vector2(512, 384), phase = TouchPhase.Began });
        Host.Frame();
        Host.Touch(new Touch { fingerId = 3, position = new Vector2(612, 484), phase = TouchPhase.Moved });
        Host.Frame();
        Vector2 diagonal = new Vector2(1, 1).normalized;
        Near(diagonal, moves.Single());
        Near(diagonal, pad.CurrentAxisValues);
        Near(diagonal * 0.9f, thrown.CurrentAxisValues);

        Host.Touch(new Touch { fingerId = 3, position = new Vector2(612, 484), phase = TouchPhase.Ended });
        Host.Frame();
        Assert.True(lifted);
        Near(Vector3.zero, pad.CurrentAxisValues);
        Near(diagonal * 0.81f, thrown.CurrentAxisValues);
        Host.Run(1);
        Assert.Equal(0, thrown.CurrentAxisValues.magnitude);
    }

    [Fact]
    public void Joystick_by_index()
    {
        Host.Reset();
        PlayerSelection_Script.DogIndex = 2;
        Activate_JoyStick activate = Scene.Make("Joysticks", typeof(Activate_JoyStick)).GetComponent<Activate_JoyStick>();
        activate.joysticks = Many("Joystick", 4);
        activate.joysticks[2].SetActive(false);
        Host.Frame();
        Assert.Equal(new[] { false, false, true, false }, Active(activate.joysticks));
    }
}
