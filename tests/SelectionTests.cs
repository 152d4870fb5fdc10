using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void J9_Area_choice()
    {
        Host.Reset();
        GameObject city = Scene.Hidden("City"), village = Scene.Hidden("Village"), back = Scene.Hidden("back");
        SelectArea area = Scene.Make("AreaPanel", typeof(SelectArea)).GetComponent<SelectArea>();
        area.City = city;
        area.Village = village;
        area.back = back;
        AreaSelect select = Scene.Make("AreaSelect", typeof(AreaSelect)).GetComponent<AreaSelect>();
        Host.Frame();

        area.CityButton();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("CitySelected"), PlayerPrefs.GetInt("VillageSelected")));
        Assert.True(city.activeSelf && back.activeSelf && !area.gameObject.activeSelf);
        select.Village();
        Assert.Equal(1, PlayerPrefs.GetInt("VillageSelected"));
        area.LevelBackButton();
        Assert.True(!city.activeSelf && !back.activeSelf && area.gameObject.activeSelf);

        area.VillageButton();
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("CitySelected"), PlayerPrefs.GetInt("VillageSelected")));
        Assert.True(village.activeSelf && back.activeSelf && !area.gameObject.activeSelf);
        select.City();
        Assert.Equal(1, PlayerPrefs.GetInt("CitySelected"));

        PlayerPrefs.SetInt("AreaCanvas", 1);
        area.BackButton();
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("AreaCanvas"));
    }

    [Fact]
    public void J13_Level_button_by_name()
    {
        Host.Reset();
        PlayerPrefs.SetInt("CitySelected", 1);
        PlayerPrefs.SetInt("CityLevelUnlock", 2);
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

        six.GetName();
        Host.Run(5.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        Assert.False(GetButtonName.rotatecheck || dogSelect.activeSelf);
        Assert.True(row.activeSelf && button.activeSelf);

        five.GetName();
        Assert.Equal(5, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(GetButtonName.rotatecheck);
        Assert.False(row.activeSelf || button.activeSelf);
        Host.Run(4.9f);
        Assert.False(dogSelect.activeSelf);
        Host.Run(0.2f);
        Assert.True(dogSelect.activeSelf);
    }
}
