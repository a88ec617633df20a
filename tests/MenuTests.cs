/*
 * Checks the main menu script against saved PlayerPrefs keys: each test builds the menu scene with
 * Scene0.Build, runs one short frame, then presses buttons, calls handlers or advances time.
 * Objects are reached by dotted paths through the menu's public fields, so one string names a
 * field, an array element and child indices. Set and All take comma lists of these paths to switch
 * objects on or off and to test their activeSelf state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    Scene0 scene;
    mainmenu Menu => scene.menu;

    /// <summary>
    /// The ilk key is written before building, so each test picks its launch state (3 gives an
    /// ordinary launch). One 0.1 s frame runs before any check.
    /// </summary>
    void Load(int ilk = 3)
    {
        PlayerPrefs.SetInt("ilk", ilk);
        scene = Scene0.Build();
        Engine.Frame(0.1f);
    }

    /// <summary>A menu object by field name: "field", then ".N" for an array's element, then ".N" for a child.</summary>
    GameObject Get(string path)
    {
        var parts = path.Split('.');
        var value = typeof(mainmenu).GetField(parts[0]).GetValue(Menu);
        // For an array field, the next part is the element index; any other field must hold a
        // GameObject or a Component, and a Component's gameObject is used. Example: "map.3.2" is
        // element 3 of the map array, then that element's child 2.
        var found = value is GameObject[] array ? array[int.Parse(parts[1])] : value as GameObject ?? ((Component)value).gameObject;
        foreach (var child in parts.Skip(value is GameObject[] ? 2 : 1)) found = found.transform.GetChild(int.Parse(child)).gameObject;
        return found;
    }

    void Set(string paths, bool active)
    {
        // Empty entries are dropped, so an empty list changes nothing.
        foreach (var path in paths.Split(',', StringSplitOptions.RemoveEmptyEntries)) Get(path).SetActive(active);
    }

    /// <summary>
    /// An empty list gives true, which lets test rows pass "" to mean no objects are expected.
    /// </summary>
    bool All(string paths, bool active) => paths.Split(',', StringSplitOptions.RemoveEmptyEntries).All(p => Get(p).activeSelf == active);

    float Width(string path) => Get(path).GetComponent<RectTransform>().sizeDelta.x;

    static int Key(string key) => PlayerPrefs.GetInt(key);

    [Fact]
    public void FirstLaunchSetsDefaultsClearsMatchKeysAndAsksForTutorial()
    {
        // Position is set beforehand so the first launch can be seen resetting it to 0.
        PlayerPrefs.SetInt("Position", 4);
        Load(0);
        Assert.Equal((1, 300, 1, 0, 1), (Key("Lock"), Key("Sensivity"), Key("ControllerType"), Key("Position"), Key("olsuncuk")));
        Assert.Equal((6, 2, 1), (Key("Oyun_modu"), Application.loadedLevel, Key("ilk")));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(300, Width("sensivity_bar_real"));
        Assert.False(Get("para_kazanildi").activeSelf);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(3, false)]
    public void CoinPanelShowsOnceOnTheLoadAfterTutorial(int ilk, bool shown)
    {
        Load(ilk);
        Assert.Equal(3, Key("ilk"));
        Assert.Equal(shown, Get("para_kazanildi").activeSelf);
        // The exact coin count is expected only on the load that shows the panel; otherwise
        // Currency stays 0.
        Assert.Equal(shown ? 867725562 : 0, Key("Currency"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(15)]
    public void MapsBelowLockUnlockedAndNewestHighlighted(int locks)
    {
        PlayerPrefs.SetInt("Giris_yapildi", 1);
        PlayerPrefs.SetInt("Lock", locks);
        Load();
        // Example with locks 4: child 2 of the map and map2 entries is on for indices 4 to 14,
        // child 1 of the map entries is on from index 3, and only map2 entry 3 has its Image
        // enabled.
        for (int a = 0; a < 15; a++)
        {
            Assert.Equal(a >= locks, All("map." + a + ".2,map2." + a + ".2", true));
            Assert.Equal(a >= locks - 1, Get("map." + a).transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(a == locks - 1, Get("map2." + a).GetComponent<Image>().enabled);
        }
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(1, 2, 5)]
    [InlineData(1, 7, 4)]
    public void TogglesAndQualityRestoredFromSavedKeys(int value, int kalite, int quality)
    {
        // Quality starts at 4 so each row shows Load changing it: kalite 0 gives 1, 2 gives 5, and
        // 7 gives 4.
        QualitySettings.SetQualityLevel(4);
        foreach (var key in new[] { "acce", "sound", "music", "yon", "gas" }) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetInt("kalite", kalite);
        Load();
        // The marker child whose index equals the saved value must be on and the other off. Sound
        // and music are expected on only when their keys are 0.
        string on = $"acceleration.{value},yon.{value},gas.{value}", off = $"acceleration.{1 - value},yon.{1 - value},gas.{1 - value}";
        Assert.True(All(on, true) && All(off, false));
        Assert.Equal(value == 0, All("sound,music", true));
        Assert.Equal(quality, QualitySettings.GetQualityLevel());
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void GiftPanelsOpenAfterTheirTimersAndTheirButtonsCloseThem(int owned, bool carPanel)
    {
        PlayerPrefs.SetInt("m4(Clone)Owned", owned);
        Load();
        // Currency is set after Load so the gift's 2000 shows on top of it. After 29 s nothing is
        // open; by 100 s the coin panel is open and 100 has become 2100. The car panel also opens
        // only when m4(Clone)Owned is 0.
        PlayerPrefs.SetInt("Currency", 100);
        Engine.Frames(29, 1);
        Assert.True(All("hediye_panel,hediye_panel_araba", false));
        Engine.Frames(71, 1);
        Assert.True(Get("hediye_panel").activeSelf);
        Assert.Equal(2100, Key("Currency"));
        Assert.Equal(carPanel, Get("hediye_panel_araba").activeSelf);
        // After the coin panel is closed and the car panel is opened by hand, closing the car
        // panel and pressing get_it with para_kazanildi on must leave both off.
        Menu.hediye_panel_kapat();
        Menu.hediye_panel_araba_ac();
        Assert.True(All("hediye_panel", false) && All("hediye_panel_araba", true));
        Menu.hediye_panel_araba_kapat();
        Set("para_kazanildi", true);
        Menu.get_it();
        Assert.True(All("hediye_panel_araba,para_kazanildi", false));
    }

    [Fact]
    public void UpdateScrollsOnceHidesForGarageMirrorsTogglesAndEasesBars()
    {
        PlayerPrefs.SetInt("Giris_yapildi", 1);
        PlayerPrefs.SetInt("Lock", 3);
        Load();
        Set("my_map_panel2,garage_panel", true);
        Set("yon.0,acceleration.0", false);
        Menu.sound_(true);
        // The sound bar is widened to 200 so the frame can be seen to bring it to 100; the music
        // bar must end at 150.
        Get("ses_bar").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 32);
        Engine.Frame(0.1f);
        Assert.Equal(1846, Get("scrool_view").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.True(All("youtube,timee,music_kapali,yon_kapali.1,acceleration_kapali.1", false));
        Assert.True(All("sound_kapali,yon_kapali.0,acceleration_kapali.0", true));
        Assert.Equal((100, 150), (Width("ses_bar"), Width("music_bar")));
        // A second frame with a higher Lock and the garage closed leaves the scroll at 1846, so
        // the scroll happened once, while youtube and timee come back.
        PlayerPrefs.SetInt("Lock", 5);
        Set("garage_panel", false);
        Engine.Frame(0.1f);
        Assert.Equal(1846, Get("scrool_view").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.True(All("youtube,timee", true));
    }

    [Theory]
    [InlineData(0, 0, 0, 1, 2, false)]
    [InlineData(0, 1, 0, 2, 1, false)]
    [InlineData(1, 0, 1, 3, 2, true)]
    [InlineData(1, 1, 0, 2, 3, true)]
    public void ControlLayoutFollowsAcceAndYonAndGasButtonFollowsGas(int acce, int yon, int gas, float brakeX, float gasX, bool sides)
    {
        PlayerPrefs.SetInt("acce", acce);
        PlayerPrefs.SetInt("yon", yon);
        PlayerPrefs.SetInt("gas", gas);
        Load();
        // Reference positions are placed after Load. For example, the row acce 1, yon 0, gas 1
        // puts the brake at brake_eski's x (3) and the gas at gas_eski's x (2), and the side
        // buttons show only when acce is 1.
        Get("left_kucuk").transform.position = new Vector3(1, 0, 0);
        Get("gas_eski").transform.position = new Vector3(2, 0, 0);
        Get("brake_eski").transform.position = new Vector3(3, 0, 0);
        Engine.Frame(0.1f);
        Assert.Equal((brakeX, gasX), (Get("brake_kucuk").transform.position.x, Get("gas_kucuk").transform.position.x));
        Assert.True(All("left_kucuk,right_kucuk", sides));
        Assert.Equal(gas == 0, Get("gas_kucuk").activeSelf);
    }

    [Theory]
    [InlineData(1, "garage_panel,garage_alt_panel", "", "garage_panel,garage_alt_panel", "", 1)]
    [InlineData(2, "my_map_panel,my_map_panel2,select_panel", "", "my_map_panel,my_map_panel2", "select_panel", 3)]
    [InlineData(3, "select_panel,multi_panel,my_map_alt_panel", "", "select_panel,multi_panel,my_map_alt_panel", "", 3)]
    [InlineData(4, "game_setup_panel", "", "game_setup_panel", "my_map_alt_panel", 3)]
    [InlineData(5, "multi_panel", "", "multi_panel.1", "multi_panel", 5)]
    [InlineData(5, "multi_panel,room", "multi_panel.1", "room", "multi_panel", 5)]
    [InlineData(5, "multi_panel", "multi_panel.1", "multi_panel", "", 3)]
    public void BackButtonClosesByScreenWithDeferredSteps(int ekran, string open, string close, string closedAfter, string openAfter, int ekranAfter)
    {
        // Each row opens some panels, hides others, sets the handler's screen number and presses
        // back, then runs one frame for the later steps. With ekran 5 and only multi_panel open,
        // multi_panel.1 closes and ekran stays 5; with multi_panel.1 already closed, multi_panel
        // closes and ekran becomes 3.
        Load();
        Set(open, true);
        Set(close, false);
        scene.handler.ekran = ekran;
        Menu.geri();
        Engine.Frame(0.1f);
        Assert.True(All(closedAfter, false) && All(openAfter, true));
        Assert.Equal(ekranAfter, scene.handler.ekran);
        Assert.Equal(ekran == 5, scene.handler.select_alt_bos.activeSelf);
    }

    [Theory]
    [InlineData("map_", 5, 0)]
    [InlineData("map_okey", 15, 1)]
    public void MapChoiceSavesLevelAndPlayedFlagAndHighlightsIt(string button, int level, int played)
    {
        Load();
        // Level must equal the number after the colon, and map_okey also sets Oynandı to 1. The
        // map and map2 entries at index level − 1 must be highlighted, and entry 0 must not be.
        Program.Press(scene.scripts, button + ":" + level);
        Assert.Equal((level, played), (Key("Level"), Key("Oynandı")));
        Assert.True(Get("map." + (level - 1)).GetComponent<Image>().enabled && Get("map2." + (level - 1)).GetComponent<Image>().enabled);
        Assert.False(Get("map.0").GetComponent<Image>().enabled);
    }

    [Theory]
    [InlineData(2, 5, 0, 3, 1)]
    [InlineData(2, 8, 0, 1, 1)]
    [InlineData(4, 1, 2, 3, 0)]
    [InlineData(5, 1, 1, 2, 0)]
    [InlineData(6, 1, 0, 2, 4)]
    [InlineData(3, 1, 0, 0, 0)]
    public void ForwardPicksSceneByLevelRoadOrScreen(int ekran, int level, int road, int sceneAsked, int mode)
    {
        PlayerPrefs.SetInt("Level", level);
        Load();
        // Yol_tur is written after Load. Rows: ekran 2 loads scene 3 for level 5 but scene 1 for
        // level 8, both with mode 1; ekran 3 loads nothing and stays at scene 0.
        PlayerPrefs.SetInt("Yol_tur", road);
        scene.handler.ekran = ekran;
        Menu.ileri();
        Assert.Equal((sceneAsked, mode), (Application.loadedLevel, Key("Oyun_modu")));
    }

    [Theory]
    [InlineData("game_setup_traffic:False", "Traffic", 1, "traffic.0,traffic_kapali.1", "traffic_kapali.0")]
    [InlineData("game_setup_time:True", "Time", 0, "time.1,time_kapali.0", "time_kapali.1")]
    [InlineData("game_setup_extra1:False", "poliscik", 1, "extra.0", "extra_kapali.0,yarisci_kapali")]
    [InlineData("game_setup_extra2:False", "yariscik", 1, "extra.1", "extra_kapali.1,polis_kapali")]
    [InlineData("game_setup_weather:2", "Weather", 2, "weather.0,weather_kapali.2", "weather_kapali.0,weather_kapali.3")]
    [InlineData("game_setup_road:2", "Yol_tur", 2, "road.0,road_kapali.2", "kar_kapatma,road_kapali.0")]
    [InlineData("acceleration_:False", "acce", 1, "acceleration.0", "acceleration.1")]
    [InlineData("yon_:False", "yon", 1, "yon.0,yon_kapali.1", "yon_kapali.0")]
    [InlineData("gas_:False", "gas", 1, "gas.0", "gas.1")]
    [InlineData("sound_:True", "sound", 1, "sound", "sound_kapali")]
    [InlineData("music_:False", "music", 0, "music_kapali", "music")]
    public void SetupAndOptionTogglesSaveKeyAndMarkers(string press, string key, int value, string off, string on)
    {
        Load();
        // Each press names a button and an argument after a colon; the saved key and the marker
        // objects must change together.
        Program.Press(scene.scripts, press);
        Assert.Equal(value, Key(key));
        Assert.True(All(off, false) && All(on, true));
    }

    [Fact]
    public void ResetProfileDeletesEveryKeyAndNextLoadIsFirstRunAgain()
    {
        PlayerPrefs.SetInt("Lock", 5);
        Load();
        // Scene 1 is loaded first so the reset can be seen loading scene 0. Building again
        // afterwards must run first-launch setup, ending in scene 2.
        Application.LoadLevel(1);
        Menu.reset_my_profile();
        Assert.False(PlayerPrefs.HasKey("Lock") || PlayerPrefs.HasKey("Giris_yapildi") || PlayerPrefs.HasKey("ilk"));
        Assert.Equal(0, Application.loadedLevel);
        Scene0.Build();
        Engine.Frame(0.1f);
        Assert.Equal((1, 300, 2), (Key("Lock"), Key("Sensivity"), Application.loadedLevel));
    }

    [Fact]
    public void SmallButtonsClosePanelsToggleGarageBuyColourSetModeAndSensitivity()
    {
        Load();
        Set("color_geri_panel,upgrade_geri_panel,renk_panel", true);
        Menu.color_geri();
        Menu.upgrade_geri();
        Assert.True(All("color_geri_panel,upgrade_geri_panel", false));
        Set("color_geri_panel", true);
        Menu.rims_geri();
        Menu.options2_();
        Menu.garajjj();
        Assert.True(All("color_geri_panel", false) && All("options2,garajj_", true));
        Menu.options2_cikis();
        Menu.garajjj();
        Menu.satin_al_renk();
        Assert.True(All("options2,garajj_,renk_panel", false));
        Menu.oyun_modu(3);
        Assert.Equal((1, 3), (Key("Renk"), Key("Oyun_modu")));
        // A scrollbar value of 0.555 saves 166 as an int, while the bar width keeps 166.5,
        // compared to 3 decimal places.
        Get("sensivity_bar").GetComponent<Scrollbar>().value = 0.555f;
        Menu.sensivity();
        Assert.Equal(166, Key("Sensivity"));
        Assert.Equal(166.5f, Width("sensivity_bar_real"), 3);
    }
}
