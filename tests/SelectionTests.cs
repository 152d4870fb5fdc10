/*
 * Checks the menu-side scripts that choose area, mode, level and dog. Each test calls their button
 * methods directly and steps time with Host, then reads PlayerPrefs keys, which objects are
 * active, the active scene name and the camera pose. Area and mode choices are stored as paired
 * 0/1 keys. Level picks write SelectLevel and open DogSelect after a delay, and back buttons load
 * a named scene on the next frame. Each test starts from Host.Reset and seeds the keys the scripts
 * read before the first frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void Area_choice()
    {
        Host.Reset();
        GameObject city = Scene.Hidden("City"), village = Scene.Hidden("Village"), back = Scene.Hidden("back");
        SelectArea area = Scene.Make("AreaPanel", typeof(SelectArea)).GetComponent<SelectArea>();
        area.City = city;
        area.Village = village;
        area.back = back;
        AreaSelect select = Scene.Make("AreaSelect", typeof(AreaSelect)).GetComponent<AreaSelect>();
        Host.Frame();

        // CityButton stores CitySelected 1 and VillageSelected 0, shows the city and back objects,
        // and hides the area panel. Calling AreaSelect.Village then sets VillageSelected to 1.
        area.CityButton();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("CitySelected"), PlayerPrefs.GetInt("VillageSelected")));
        Assert.True(city.activeSelf && back.activeSelf && !area.gameObject.activeSelf);
        select.Village();
        Assert.Equal(1, PlayerPrefs.GetInt("VillageSelected"));
        // LevelBackButton reverses the layout set by CityButton.
        area.LevelBackButton();
        Assert.True(!city.activeSelf && !back.activeSelf && area.gameObject.activeSelf);

        area.VillageButton();
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("CitySelected"), PlayerPrefs.GetInt("VillageSelected")));
        Assert.True(village.activeSelf && back.activeSelf && !area.gameObject.activeSelf);
        select.City();
        Assert.Equal(1, PlayerPrefs.GetInt("CitySelected"));

        PlayerPrefs.SetInt("AreaCanvas", 1);
        // BackButton clears AreaCanvas and loads MainMenu on the next frame.
        area.BackButton();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("AreaCanvas"));
    }

    [Fact]
    public void Level_button_by_name()
    {
        Host.Reset();
        PlayerPrefs.SetInt("CitySelected", 1);
        PlayerPrefs.SetInt("CityLevelUnlock", 2);
        // With these keys, the first frame hides locks 0 to 3 of the seven and leaves locks 4 to 6
        // shown. Each button's object name is the level it picks.
        PlayerPrefs.SetInt("unlockc", 5);
        GetButtonName.rotatecheck = false;
        GameObject[] locks = Enumerable.Range(0, 7).Select(i => Scene.Make("Lock" + i)).ToArray();
        GameObject row = Scene.Make("Levels"), button = Scene.Make("Back"), dogSelect = Scene.Hidden("DogSelect");
        GetButtonName Level(string name)
        {
            GetButtonName level = Scene.Child(row, name, typeof(GetButtonName)).GetComponent<GetButtonName>();
            level.CityLock = locks;
            level.button = button;
            level.DogSelect = dogSelect;
            return level;
        }
        GetButtonName five = Level("5"), six = Level("6");
        Host.Frame();
        Assert.Equal(new[] { false, false, false, false, true, true, true }, locks.Select(l => l.activeSelf));

        // Button 6 is refused: after 5.1 s SelectLevel is still 0, rotatecheck is false, DogSelect
        // stays hidden and the row stays shown.
        six.GetName();
        Host.Run(5.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        Assert.False(GetButtonName.rotatecheck || dogSelect.activeSelf);
        Assert.True(row.activeSelf && button.activeSelf);

        // Button 5 stores SelectLevel 5 at once, sets rotatecheck and hides the row and back
        // button. DogSelect appears between 4.9 and 5.1 s.
        five.GetName();
        Assert.Equal(5, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(GetButtonName.rotatecheck);
        Assert.False(row.activeSelf || button.activeSelf);
        Host.Run(4.9f);
        Assert.False(dogSelect.activeSelf);
        Host.Run(0.2f);
        Assert.True(dogSelect.activeSelf);

        // The map opened again with the counter unchanged keeps the newest level unlocked.
        row.SetActive(true);
        // Every lock is shown again, so the first frame of the new button must hide the same four
        // locks.
        foreach (GameObject l in locks) l.SetActive(true);
        Level("7");
        Host.Frame();
        Assert.Equal(new[] { false, false, false, false, true, true, true }, locks.Select(l => l.activeSelf));
    }

    [Fact]
    public void Selection_camera()
    {
        Host.Reset();
        PlayerPrefs.SetInt("AreaCanvas", 1);
        PlayerPrefs.SetInt("DogCanvas", 1);
        // With AreaCanvas and DogCanvas at 1, the level canvas shows after one frame and the dog
        // canvas by 3.1 s. By then the camera is 3.5 units along z, facing a y angle of 300 to
        // 330.
        GetButtonName.rotatecheck = LevelSelection_Script.rotatecheck = false;
        Cam cam = Scene.Make("Camera", typeof(Cam)).GetComponent<Cam>();
        cam.LevelCanvas = Scene.Hidden("LevelCanvas");
        cam.DogCanvas = Scene.Hidden("DogCanvas");
        cam.LookAt1 = Scene.Make("LookAt1").transform;
        cam.LookAt1.position = new Vector3(0, 0, 10);
        cam.LookAt2 = Scene.Make("LookAt2").transform;
        cam.LookAt2.position = new Vector3(5, 1, 0);
        cam.LookAt2.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.True(cam.LevelCanvas.activeSelf);
        Assert.False(cam.DogCanvas.activeSelf);

        Host.Run(3.1f);
        Assert.True(cam.DogCanvas.activeSelf);
        Assert.InRange(cam.transform.eulerAngles.y, 300, 330);
        Assert.True((cam.transform.position - new Vector3(0, 0, 3.5f)).magnitude < 0.01f);

        // While GetButtonName.rotatecheck is set, a frame leaves the camera's angle unchanged.
        GetButtonName.rotatecheck = true;
        float turned = cam.transform.eulerAngles.y;
        Host.Frame();
        Assert.Equal(turned, cam.transform.eulerAngles.y, 3);

        // LevelSelection_Script.rotatecheck brings the camera onto LookAt2 within 3 s, matching
        // both its position and its facing.
        LevelSelection_Script.rotatecheck = true;
        Host.Run(3);
        Assert.True((cam.transform.position - cam.LookAt2.position).magnitude < 0.01f);
        Assert.True((cam.transform.forward - cam.LookAt2.forward).magnitude < 0.001f);
    }

    [Fact]
    public void Mode_choice()
    {
        Host.Reset();
        LevelSelection_Script.rotatecheck = false;
        ModeSelection mode = Scene.Make("ModeCanvas", typeof(ModeSelection)).GetComponent<ModeSelection>();
        mode.LevelCanvas = Scene.Hidden("LevelCanvas");
        mode.DogCanvas = Scene.Hidden("DogCanvas");
        Host.Frame();
        // LevelMode stores FreeMode 0 and LevelMode 1, shows the level canvas and hides its own
        // object.
        mode.LevelMode();
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("FreeMode"), PlayerPrefs.GetInt("LevelMode")));
        Assert.True(mode.LevelCanvas.activeSelf && !mode.gameObject.activeSelf);

        // FreeMode stores the reverse pair and sets rotatecheck. DogCanvas appears between 5.9 and
        // 6.1 s.
        mode.FreeMode();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("FreeMode"), PlayerPrefs.GetInt("LevelMode")));
        Assert.True(LevelSelection_Script.rotatecheck);
        Host.Run(5.9f);
        Assert.False(mode.DogCanvas.activeSelf);
        Host.Run(0.2f);
        Assert.True(mode.DogCanvas.activeSelf);

        mode.BackButton();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Eight lock buttons per map, with both maps and DogSelect hidden, so the first frame's
    /// choices can be seen.
    /// </summary>
    static LevelSelection_Script Maps()
    {
        LevelSelection_Script maps = Scene.Make("Maps", typeof(LevelSelection_Script)).GetComponent<LevelSelection_Script>();
        maps.de_city = Scene.Hidden("City");
        maps.de_nuke = Scene.Hidden("Village");
        maps.de_city_LockedButton = Enumerable.Range(0, 8).Select(i => Scene.Make("CityLock" + i)).ToArray();
        maps.de_nuke_LockedButton = Enumerable.Range(0, 8).Select(i => Scene.Make("VillageLock" + i)).ToArray();
        maps.ButtonBack = Scene.Make("Back");
        maps.DogSelect = Scene.Hidden("DogSelect");
        return maps;
    }

    [Fact]
    public void Map_locks()
    {
        Host.Reset();
        PlayerPrefs.SetInt("CitySelected", 1);
        PlayerPrefs.SetInt("city_Level4", 1);
        PlayerPrefs.SetInt("city_Level6", 1);
        // Keys are 1-based while lock indices are 0-based, so city_Level4 and city_Level6 open
        // indices 3 and 5. Index 0 opens without a key, and the nuke key leaves the city locks
        // alone.
        PlayerPrefs.SetInt("nuke_Level2", 1);
        LevelSelection_Script maps = Maps();
        Host.Frame();
        Assert.True(maps.de_city.activeSelf && !maps.de_nuke.activeSelf);
        Assert.Equal(new[] { 0, 3, 5 }, Enumerable.Range(0, 8).Where(i => !maps.de_city_LockedButton[i].activeSelf));
        Assert.All(maps.de_nuke_LockedButton, l => Assert.True(l.activeSelf));
        // Here Level becomes 6, while in the village case below a preset 8 is kept.
        Assert.Equal(6, PlayerPrefs.GetInt("Level"));

        Host.Reset();
        PlayerPrefs.SetInt("VillageSelected", 1);
        PlayerPrefs.SetInt("Level", 8);
        PlayerPrefs.SetInt("nuke_Level1", 1);
        PlayerPrefs.SetInt("nuke_Level4", 1);
        maps = Maps();
        Host.Frame();
        Assert.True(maps.de_nuke.activeSelf && !maps.de_city.activeSelf);
        Assert.Equal(new[] { 0, 3 }, Enumerable.Range(0, 8).Where(i => !maps.de_nuke_LockedButton[i].activeSelf));
        Assert.Equal(8, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void Level_pick()
    {
        Host.Reset();
        LevelSelection_Script.rotatecheck = false;
        LevelSelection_Script maps = Maps();
        Host.Frame();
        // Button 9 is refused, leaving SelectLevel at 0 and the maps shown. Button 7 stores 7,
        // sets rotatecheck, hides the maps and back button, and shows DogSelect between 5.9 and
        // 6.1 s.
        maps.BtnController("9");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(maps.gameObject.activeSelf && !LevelSelection_Script.rotatecheck);

        maps.BtnController("7");
        Assert.Equal(7, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(LevelSelection_Script.rotatecheck);
        Assert.False(maps.gameObject.activeSelf || maps.ButtonBack.activeSelf);
        Host.Run(5.9f);
        Assert.False(maps.DogSelect.activeSelf);
        Host.Run(0.2f);
        Assert.True(maps.DogSelect.activeSelf);
    }

    [Fact]
    public void Level_pages()
    {
        Host.Reset();
        levelselection pages = Scene.Make("Pages", typeof(levelselection)).GetComponent<levelselection>();
        pages.next = Scene.Make("Next");
        pages.Back = Scene.Hidden("Back");
        pages.Levels = Enumerable.Range(0, 8).Select(i => Scene.Make("Level" + i)).ToArray();
        Host.Frame();
        // NextButton hides every level and the next button and shows Back. backbutton restores
        // them, and backBtn loads Vehicle Selection on the next frame.
        pages.NextButton();
        Assert.True(pages.Back.activeSelf && !pages.next.activeSelf);
        Assert.All(pages.Levels, l => Assert.False(l.activeSelf));
        pages.backbutton();
        Assert.True(!pages.Back.activeSelf && pages.next.activeSelf);
        Assert.All(pages.Levels, l => Assert.True(l.activeSelf));
        pages.backBtn();
        Host.Frame();
        Assert.Equal("Vehicle Selection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Look_and_tap()
    {
        Host.Reset();
        GameObject dog = Scene.Make("Dog", typeof(Collider));
        dog.transform.position = new Vector3(10, 0, 10);
        GameObject camera = Scene.Make("Camera", typeof(Camera), typeof(LookAtDog));
        camera.tag = "MainCamera";
        camera.GetComponent<LookAtDog>().target = dog.transform;
        // The first frame turns the main camera toward the dog at (10,0,10), so it faces along
        // (1,0,1) normalized.
        Host.Frame();
        Assert.True((camera.transform.forward - new Vector3(1, 0, 1).normalized).magnitude < 0.001f);

        // A click at the corner misses the dog. A click at 512,384 hits it and sets CamStop to 1,
        // and a touch that begins there does the same.
        Host.Click(new Vector2(0, 0));
        Host.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("CamStop"));
        Host.Click(new Vector2(512, 384));
        Host.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("CamStop"));

        PlayerPrefs.SetInt("CamStop", 0);
        Host.Touch(new Touch { position = new Vector2(512, 384), phase = TouchPhase.Began });
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("CamStop"));
    }
}
