/*
 * Runs the ad and sign-in scripts on the Engine's frame clock, then checks what HZLog.shown
 * recorded, which PlayerPrefs keys were saved and which panels were switched on. Each test builds
 * a GameObject that carries the script under test and advances frames by a chosen delta. The frame
 * counts are chosen to land on exact time boundaries, so the timings are part of what is checked.
 */
using System;
using System.Linq;
using Heyzap.Internal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : EngineTest
{
    [Theory]
    [InlineData(typeof(heyzap_banner), "banner top")]
    [InlineData(typeof(heyzapaltbanner), "banner bottom")]
    [InlineData(typeof(heyzap_deneme), "mediation test suite")]
    public void BannersAndTestSuiteShowOnce(Type script, string shown)
    {
        new GameObject("ads", typeof(Canvas), script);
        // Three frames must still leave exactly one entry, so the banner or test suite is shown
        // once and not every frame.
        Engine.Frames(3, 0.1f);
        Assert.Equal(new[] { shown }, HZLog.shown);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void StartupVideoUnlessAdsTurnedOff(int noAds, int videos)
    {
        // Reklam 1 must suppress the startup video, giving 0 shows, and Reklam 0 must give one,
        // within 30 frames of 0.1 s (3 s).
        PlayerPrefs.SetInt("Reklam", noAds);
        new GameObject("ads", typeof(heyzap_ilk_panel));
        Engine.Frames(30, 0.1f);
        Assert.Equal(videos, HZLog.shown.Count);
    }

    [Theory]
    [InlineData("video_reklam", "video", 0)]
    [InlineData("gecis_reklam", "interstitial", 0)]
    [InlineData("gecis_reklam", "interstitial", 1)]
    public void MenuAdShownWhenLoadedElseFetchedAndShownTwoSecondsLater(string button, string kind, int noAds)
    {
        PlayerPrefs.SetInt("Reklam", noAds);
        var menu = new GameObject("ads", typeof(heyzap_menu)).GetComponent<heyzap_menu>();
        Engine.Frame(0.1f);
        // Two presses in a row give only one show while ads are on; the second show arrives 2 s
        // later. The 19 frames of 0.1 s leave the count unchanged, and the twentieth frame doubles
        // it.
        Program.Press(new MonoBehaviour[] { menu }, button);
        Program.Press(new MonoBehaviour[] { menu }, button);
        Assert.Equal(1 - noAds, HZLog.shown.Count(s => s == kind));
        Engine.Frames(19, 0.1f);
        Assert.Equal(1 - noAds, HZLog.shown.Count(s => s == kind));
        Engine.Frame(0.1f);
        Assert.Equal(2 * (1 - noAds), HZLog.shown.Count(s => s == kind));
    }

    [Fact]
    public void CompletedRewardedAdAddsGiftAndOpensCarGiftPanel()
    {
        var menu = new GameObject("ads", typeof(heyzap_menu)).GetComponent<heyzap_menu>();
        menu.hediye_panel_araba = new GameObject("hediye_panel_araba");
        menu.hediye_panel_araba.SetActive(false);
        Engine.Frame(0.1f);
        menu.odullu_reklam();
        Engine.Frame(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Hediye"));
        Assert.True(menu.hediye_panel_araba.activeSelf);
    }

    [Fact]
    public void RaceVideoAfterFifteenSecondsThenOneTryEveryTwoHundred()
    {
        new GameObject("ads", typeof(heyzap_reklam));
        Engine.Frame(0);
        // Frame(0) starts the clock. Fourteen one-second frames reach 14 s with nothing shown, and
        // the frame that reaches 15 s shows the first video. After 184 more (199 s) no video is
        // available; the next frame (200 s) makes one available, and 200 more frames give the
        // second show.
        Engine.Frames(14, 1);
        Assert.Empty(HZLog.shown);
        Engine.Frame(1);
        Assert.Single(HZLog.shown);
        Engine.Frames(184, 1);
        Assert.False(Heyzap.HZVideoAd.IsAvailable());
        Engine.Frame(1);
        Assert.True(Heyzap.HZVideoAd.IsAvailable());
        Engine.Frames(200, 1);
        Assert.Equal(2, HZLog.shown.Count);
    }

    [Fact]
    public void SignInShowsAndSavesNameRetriesAfterFailureAndSignsOut()
    {
        var avatar = new GameObject("Kulanici", typeof(RawImage));
        new GameObject("name", typeof(Text)).transform.parent = avatar.transform;
        var google = new GameObject("google", typeof(giris_google)).GetComponent<giris_google>();
        google.Kulanici = avatar.transform;
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null);
        // The first frame runs with no player in the variable. The name is still empty one frame
        // after the variable is set, and it appears only later, even though the variable is
        // cleared before the last frame.
        Engine.Frame(1);
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", "Ayse");
        Engine.Frame(1);
        Assert.Equal("", avatar.transform.GetChild(0).GetComponent<Text>().text);
        Engine.Frames(2, 1);
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null);
        Engine.Frame(0.1f);
        Assert.Equal("Ayse", avatar.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Ayse", PlayerPrefs.GetString("isim"));
        Assert.NotNull(avatar.GetComponent<RawImage>().texture);
        google.CikisYap();
        Assert.Equal("", Social.localUser.userName);
    }
}
