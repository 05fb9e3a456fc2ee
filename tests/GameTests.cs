/*
 * Runs whole sessions of the example from lists of commands and checks the printed output, the
 * saved PlayerPrefs and the objects left in the last scene. That scene stays in memory after Run
 * returns, so the helpers can find its objects and scripts afterwards. Prefs survive between Play
 * calls in one test while each Play starts again at Preload, so a later run can check what an
 * earlier one saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scenes through its command handling, from a fresh start with no saved prefs.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one; Run itself resets
    /// the scene, the time scale and the quit flag.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.values.Clear();
        RewardBasedVideoAd.Instance.loaded = false;
    }

    static string Play(params string[] commands)
    {
        var output = new StringWriter();
        // Output stays redirected after the run; each Play collects only its own run's text.
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    // From the garage, with car 0 bought, through World1 into level 1.2.
    static string InLevel(params string[] commands) =>
        Play(new[] { "CarSpawner.BuyCar", "CarSpawner.MenuSelectedCar", "LevelSelectScript.Selectlevel 1.2" }.Concat(commands).ToArray());

    /// <summary>
    /// Scene names in load order, taken from the lines that Load prints.
    /// </summary>
    static string[] Scenes(string output) =>
        output.Split('\n').Where(l => l.StartsWith("scene ") && l.EndsWith(" loaded")).Select(l => l.Split(' ')[1]).ToArray();

    /// <summary>
    /// Find sees only active objects, so false means inactive or absent.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static bool[] Table(string key) => new BinaryFormatter().DeserializeFromString<bool[]>(PlayerPrefs.GetString(key));

    [Fact]
    public void PreloadOpensTheGarageAndLoadingOpensTheWorld()
    {
        // Exactly four loads: buying and choosing car 0 leads through Loading to World1, and
        // nothing loads after that.
        Assert.Equal(new[] { "Preload", "NewMainMenu", "Loading", "World1" }, Scenes(Play("CarSpawner.BuyCar", "CarSpawner.MenuSelectedCar")));
    }

    [Fact]
    public void GarageStepsThroughTheCarsWrappingAtBothEndsWithOneControllableCopy()
    {
        Play("CarSpawner.PrevVehicle 1");
        Assert.Equal("Mitsubishi Pajero", Label("GarageName"));
        Assert.Equal("80000", Label("GaragePrice"));
        Assert.Equal("Mitsubishi Pajero CC", Label("EngineSpec"));
        RCC_CarControllerV3 car = Assert.Single(UnityEngine.Object.FindObjectsOfType<RCC_CarControllerV3>().Where(c => c.canControl));
        Assert.Equal("Car4(Clone)", car.gameObject.name);
        Assert.Same(car.gameObject, Script<RCC_Camera>().playerCar);
        // Quaternion has no == here, so Assert.Equal compares the struct's fields.
        Assert.Equal(Script<CarSpawner>().spawner.rotation, car.transform.rotation);

        // A new Play rebuilds the garage; five steps over five cars return to index 0, and since
        // the prefabs are outside the scene, only the clone is found.
        Play(Enumerable.Repeat("CarSpawner.nextVehicle 1", 5).ToArray());
        Assert.Equal(0, Script<CarSpawner>().selectedCarIndex);
        Assert.Equal("Car0(Clone)", Assert.Single(UnityEngine.Object.FindObjectsOfType<RCC_CarControllerV3>()).gameObject.name);
    }

    [Fact]
    public void BuyingACarTakesItsPriceAndTheGarageReadsTheTableBack()
    {
        PlayerPrefs.SetInt("cash", 55000);
        // 55000 is too little for car 2: the popup shows and cash is untouched.
        Play("CarSpawner.nextVehicle 1", "CarSpawner.nextVehicle 1", "CarSpawner.BuyCar");
        Assert.True(Shown("GaragePopup"));
        Assert.Equal(55000, PlayerPrefs.GetInt("cash"));

        // Car 1 costs 50000 here, 55000 minus the 5000 left, and its slot in the saved table turns
        // true.
        Play("CarSpawner.nextVehicle 1", "CarSpawner.BuyCar");
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.True(Table("Player Data")[1]);
        Assert.True(Shown("GarageSelect"));
        Assert.False(Shown("GarageBuy"));

        // A fresh run reads the table back, so owned car 1 offers Select.
        Play("CarSpawner.nextVehicle 1");
        Assert.True(Shown("GarageSelect"));
    }

    [Fact]
    public void OnlyAnOwnedCarIsTakenToTheLevels()
    {
        // Unowned car 1 loads no further scene.
        Assert.Equal(new[] { "Preload", "NewMainMenu" }, Scenes(Play("CarSpawner.nextVehicle 1", "CarSpawner.MenuSelectedCar")));

        PlayerPrefs.SetInt("cash", 50000);
        Assert.Contains("Loading", Scenes(Play("CarSpawner.nextVehicle 1", "CarSpawner.BuyCar", "CarSpawner.MenuSelectedCar")));
        Assert.Equal(1, PlayerPrefs.GetInt("menuSelectedCar"));
    }

    [Fact]
    public void MenuButtonsOpenTheStorePagesShareAndQuit()
    {
        // quityes sets the quit flag, so the run stops before show and no object list is printed.
        string output = Play("CarSpawner.rateus", "CarSpawner.moregames", "CarSpawner.share", "CarSpawner.quityes", "show");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.dragracer\n", output);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", output);
        Assert.Contains("share Drag Race World: https://play.google.com/store/apps/details?id=com.example.dragracer", output);
        Assert.DoesNotContain("Garage [Untagged]", output);
    }

    [Fact]
    public void RimsShopBuysAndSelectsARim()
    {
        PlayerPrefs.SetInt("cash", 2000);
        // Rim 1 costs 1100, as 2000 drops to 900; choosing it shows Rims1 and hides Rims0.
        Play("rims.nextVehicle 1", "rims.BuyCar", "rims.MenuSelectedCar");
        Assert.Equal("V4 Turbo", Label("RimsName"));
        Assert.True(Shown("Rims1"));
        Assert.False(Shown("Rims0"));
        Assert.Equal(900, PlayerPrefs.GetInt("cash"));
        Assert.True(Table("rimsData")[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("rims"));
    }

    [Fact]
    public void TiresShowTheStoredWheelsAndStepThroughTheSets()
    {
        PlayerPrefs.SetInt("rims", 2);
        // With rims 2 stored, next and then Prev twice leave set 1 shown.
        Play("rimslistener.next", "rimslistener.Prev", "rimslistener.Prev");
        Assert.True(Shown("LeftBack1"));
        Assert.False(Shown("LeftBack2") || Shown("LeftBack3") || Shown("RightFront3"));
    }

    [Fact]
    public void EngineShopBuysAndSelectsAnEngine()
    {
        PlayerPrefs.SetInt("cash", 2000);
        // Stepping back from engine 0 wraps to engine 3, which costs 1500.
        Play("engine.PrevVehicle 1", "engine.BuyCar", "engine.MenuSelectedCar");
        Assert.Equal("V8 Dual Twin Turbo", Label("EngineName"));
        Assert.Equal(500, PlayerPrefs.GetInt("cash"));
        Assert.True(Table("engineData")[3]);
        // Read from the dictionary because the engine is saved as a float, and GetInt gives 0 for
        // a value that is not an int.
        Assert.Equal(6000f, PlayerPrefs.values["engine"]);
    }

    [Fact]
    public void WorldShowsUnlockedLevelsAndLoadsEachLevel()
    {
        // Only this key is set, so LockedLevel2 stays active while LockedLevel3 is hidden.
        PlayerPrefs.SetInt("Level1:3", 1);
        Play("CarSpawner.BuyCar", "CarSpawner.MenuSelectedCar");
        Assert.True(Shown("LockedLevel2"));
        Assert.False(Shown("LockedLevel3"));

        string[] missions = Enumerable.Range(1, 6).Select(i => "LevelSelectScript.OnClickMission" + i).ToArray();
        string output = InLevel(missions.Append("LevelSelectScript.OnHomeClick").ToArray());
        Assert.Equal("1.2", PlayerPrefs.GetString("PlayLevel"));
        // Skip(4) drops Preload to World1; then come Selectlevel 1.2, the six mission buttons in
        // turn and Home, while PlayLevel keeps 1.2.
        Assert.Equal(new[] { "Level1.2", "Level1.1", "Level1.2", "Level1.3", "Level1.4", "Level1.5", "Level1.6", "NewMainMenu" }, Scenes(output).Skip(4));
    }

    [Fact]
    public void TheFirstCarAtTheFinishDecidesTheRace()
    {
        // Car0 arrives first, so the second arrival is ignored; PlayLevel 1.2 splits into 1 and 2,
        // and startingscript sets Level1:3.
        InLevel("enter Car0 Finish", "enter Enemy Finish");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("GameOver"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1:3"));

        InLevel("enter Enemy Finish", "enter Car0 Finish");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void FinishZoneCountsDownAndSlowsTime()
    {
        // Ten frames are one second of game time at the default scale.
        InLevel("frames 10");
        Assert.Equal("2", Label("Timer"));
        InLevel("frames 30");
        Assert.False(Shown("Timer"));

        // Run resets the scale to 1 at each start, so each InLevel begins at 1.
        InLevel("enter Zone Car0");
        Assert.Equal(0.5f, Time.timeScale);
        InLevel("enter Zone Car0", "exit Zone Car0");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BrakeZoneBrakesThePlayersCar()
    {
        InLevel("enter Car0 BrakeZone", "frames 1");
        RCC_CarControllerV3 car = GameObject.Find("Car0").GetComponent<RCC_CarControllerV3>();
        Assert.Equal(1f, car._brakeInput);
        Assert.Equal(0f, car._gasInput);
    }

    [Fact]
    public void RestartReloadsTheLevel()
    {
        // The reload rebuilds the level, so the panel shown by the finish is inactive again.
        Assert.Equal(new[] { "Level1.2", "Level1.2" }, Scenes(InLevel("enter Car0 Finish", "restarter.restartScene")).TakeLast(2));
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void AdsShowTheRewardedVideoWhenLoadedElseTheInterstitial()
    {
        string output = Play("ShowAds.ShowInterstitial");
        Assert.Contains("interstitial shown", output);
        Assert.Equal(2, output.Split("interstitial requested").Length - 1);
        Assert.Equal(1, output.Split("rewarded video requested").Length - 1);

        RewardBasedVideoAd.Instance.loaded = true;
        output = Play("ShowAds.ShowInterstitial");
        Assert.Contains("rewarded video shown", output);
        Assert.DoesNotContain("interstitial shown", output);
        Assert.Equal(2, output.Split("rewarded video requested").Length - 1);
    }

    [Fact]
    public void CreditPackAddsTenThousand()
    {
        // The menu scene stays in memory after the run, so its Purchaser is found.
        Play();
        Script<Purchaser>().fullfill(new Product("Pack of 10000 Cr"));
        Script<Purchaser>().fullfill(new Product("another product"));
        // Only the credit pack's id adds cash; from 0 it gives 10000.
        Assert.Equal(10000, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void SavedTableRoundTripsAndAnotherTypeIsRefused()
    {
        var formatter = new BinaryFormatter();
        bool[] table = { true, false, true };
        Assert.Equal(table, formatter.DeserializeFromString<bool[]>(formatter.SerializeToString(table)));
        Assert.Throws<InvalidCastException>(() => formatter.DeserializeFromString<bool[]>(formatter.SerializeToString(new[] { 1 })));

        PlayerPrefs.SetString("Player Data", formatter.SerializeToString(new List<bool> { true }));
        // A List<bool> under the garage's key makes its load print a SerializationException
        // through Send; the lock table stays at ten false slots.
        Assert.Contains("SerializationException: Unexpected type in saved data: System.Collections.Generic.List`1", Play());
        Assert.Equal(new bool[10], Script<CarSpawner>()._lock);
    }

    [Fact]
    public void LevelShowsTheCarChosenInTheGarage()
    {
        PlayerPrefs.SetInt("cash", 50000);
        Play("CarSpawner.nextVehicle 1", "CarSpawner.BuyCar", "CarSpawner.MenuSelectedCar", "LevelSelectScript.Selectlevel 1.1");
        Assert.True(Shown("Car1"));
        Assert.False(Shown("Car0"));
    }

    [Fact]
    public void AFreshStartThrowsNothing()
    {
        Assert.DoesNotContain("Exception", Play());
    }

    [Fact]
    public void OwnedFirstItemsShowSelectWhenTheMenuOpensAgain()
    {
        Play("CarSpawner.BuyCar", "rims.BuyCar", "engine.BuyCar");
        // A second Play rebuilds the menu, which reads ownership back from prefs.
        Play();
        Assert.True(Shown("GarageSelect") && Shown("RimsSelect") && Shown("EngineSelect"));
        Assert.False(Shown("GarageBuy") || Shown("RimsBuy") || Shown("EngineBuy"));
    }

    [Fact]
    public void ItemLoaderPrintsTheShippedItems()
    {
        // Resources.Load reads from a Resources folder beside the test binary, so this needs the
        // shipped file there.
        Assert.Contains("Turbo\n10\nNitro\n25\n", Play());
    }
}
