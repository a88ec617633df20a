/*
 * Drives race-scene components through simulated frames and sent trigger messages, then checks
 * what they leave behind: which light objects are active, a lens-flare brightness, a handler flag,
 * a transform position or a label's text. Each test builds its objects on the empty scene that the
 * EngineTest base resets. It sets PlayerPrefs or fields before the first Engine.Frame and reads
 * state afterwards, and the tests run one at a time because that state is shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceSceneTests : EngineTest
{
    [Fact]
    public void TrafficCarLightsFollowDistanceAndFlashWhilePlayerStays()
    {
        // The camera stays at the origin, so the car's z below is its distance from it: 25 leaves
        // the lights off and 19 turns them on.
        new GameObject("camera", typeof(Camera)) { tag = "MainCamera" };
        var car = new GameObject("traffic", typeof(HR_TrafficCar));
        var lights = new[] { new GameObject("left"), new GameObject("right") };
        car.GetComponent<HR_TrafficCar>().isiklar = lights;
        var trigger = new GameObject("trigger", typeof(far_yakma));
        trigger.transform.parent = car.transform;
        car.transform.position = new Vector3(0, 0, 25);
        Engine.Frame(0.1f);
        Assert.False(lights[0].activeSelf);
        car.transform.position = new Vector3(0, 0, 19);
        Engine.Frame(0.1f);
        Assert.True(lights[1].activeSelf);

        var player = new GameObject("player", typeof(Collider)) { tag = "Player" }.GetComponent<Collider>();
        // OnTriggerStay from a Player-tagged collider flips the lights only after enough time has
        // passed: the first call turns them off, an immediate second call leaves them off, and a
        // third call after a 0.15 s frame turns them on.
        trigger.SendMessage("OnTriggerStay", player);
        Assert.False(lights[1].activeSelf);
        trigger.SendMessage("OnTriggerStay", player);
        Assert.False(lights[1].activeSelf);
        car.transform.position = new Vector3(0, 0, 5);
        Engine.Frame(0.15f);
        trigger.SendMessage("OnTriggerStay", player);
        Assert.True(lights[1].activeSelf);
        // On exit the lights come on at once, even at z = 50; the next frame applies the distance
        // rule again and switches them off.
        car.transform.position = new Vector3(0, 0, 50);
        trigger.SendMessage("OnTriggerExit", player);
        Assert.True(lights[0].activeSelf);
        Engine.Frame(0.1f);
        Assert.False(lights[0].activeSelf);
    }

    [Theory]
    [InlineData(0, 1, 0, 1.2f)]
    [InlineData(0, 0, 1, 0.6f)]
    [InlineData(5, 1, 0, 0.9f)]
    public void BrakeFlareEasesTowardBrakeOrRestBrightness(int mode, float brake, float gas, float expected)
    {
        // Mode 0 eases toward 1.2 under brake and toward 0.6 under gas alone, while mode 5 keeps
        // the starting 0.9.
        PlayerPrefs.SetInt("Oyun_modu", mode);
        var car = new GameObject("car", typeof(RCC_CarControllerV3));
        var controller = car.GetComponent<RCC_CarControllerV3>();
        controller._brakeInput = brake;
        controller._gasInput = gas;
        var body = new GameObject("body");
        body.transform.parent = car.transform;
        var lamp = new GameObject("lamp");
        lamp.transform.parent = body.transform;
        var flare = new GameObject("flare", typeof(LensFlare), typeof(fren_lens));
        flare.transform.parent = lamp.transform;
        flare.GetComponent<LensFlare>().brightness = 0.9f;
        // Sixty frames of 0.1 s let the easing settle to within three decimal places.
        Engine.Frames(60, 0.1f);
        Assert.Equal(expected, flare.GetComponent<LensFlare>().brightness, 3);
    }

    [Theory]
    [InlineData(12, true)]
    [InlineData(0, false)]
    public void FinishTriggerMarksHandlerOnlyForPositionLayer(int layer, bool finished)
    {
        var handler = new GameObject("handler", typeof(HR_GamePlayHandler));
        var line = new GameObject("finish", typeof(ilk_finish));
        line.GetComponent<ilk_finish>().gameplayhandlerr = handler;
        // Only a collider on layer 12 sets finnish; on layer 0 it stays false.
        var position = new GameObject("position", typeof(Collider)) { layer = layer };
        line.SendMessage("OnTriggerEnter", position.GetComponent<Collider>());
        Assert.Equal(finished, handler.GetComponent<HR_GamePlayHandler>().finnish);
    }

    [Fact]
    public void RunnerMovesForwardEachFrame()
    {
        var runner = new GameObject("runner", typeof(kosan_adam));
        // Ten frames of 0.5 s leave the runner at z = 0.4.
        Engine.Frames(10, 0.5f);
        Assert.Equal(0.4f, runner.transform.position.z, 4);
    }

    [Fact]
    public void FpsCounterShowsSmoothedFrameTime()
    {
        var label = new GameObject("fps", typeof(Text));
        new GameObject("counter", typeof(fpscounter)).GetComponent<fpscounter>().ekran_yazi = label;
        // The expected text matches a frame time smoothed by 0.1 from zero: 0.5 × 0.1 = 0.05 s
        // shows 50ms and fps 20, then 0.05 + 0.45 × 0.1 = 0.095 s shows 95ms, with 1/0.095
        // truncated to 10.
        Engine.Frame(0.5f);
        Assert.Equal("50ms. fps:20", label.GetComponent<Text>().text);
        Engine.Frame(0.5f);
        Assert.Equal("95ms. fps:10", label.GetComponent<Text>().text);
    }

    [Theory]
    [InlineData(1f, "")]
    [InlineData(8.5f, "3")]
    [InlineData(13f, "0")]
    public void CountdownShowsLastFourSecondsThenZero(float elapsed, string shown)
    {
        var label = new GameObject("count", typeof(Text));
        new GameObject("countdown", typeof(geri_say)).GetComponent<geri_say>().yazi = label;
        // With one frame of the given length, 1 s shows nothing yet, 8.5 s shows "3", and 13 s
        // shows "0".
        Engine.Frame(elapsed);
        Assert.Equal(shown, label.GetComponent<Text>().text);
    }

    [Theory]
    [InlineData(1, 0, "500")]
    [InlineData(1, 2, "5000")]
    [InlineData(0, 3, "10000")]
    [InlineData(0, 0, "0")]
    public void EntryFeeShownByRaceType(int quick, int tournament, string fee)
    {
        // A non-zero tournemen value decides the fee over quickrace: 1,0 gives 500, 1,2 gives
        // 5000, 0,3 gives 10000, and both zero give "0".
        PlayerPrefs.SetInt("quickrace", quick);
        PlayerPrefs.SetInt("tournemen", tournament);
        var label = new GameObject("fee", typeof(Text), typeof(hesapla));
        Engine.Frame(0.1f);
        Assert.Equal(fee, label.GetComponent<Text>().text);
    }

    [Fact]
    public void GradientPanelStartsTwoScreensUpAndSlidesToOrigin()
    {
        var panel = new GameObject("gradient", typeof(RectTransform));
        // Deactivating first lets speed and the start position be set before the enable step,
        // which lifts y from 100 by two screen heights.
        panel.SetActive(false);
        panel.AddComponent<gradientKontrol>().speed = 1000;
        panel.transform.localPosition = new Vector3(0, 100, 0);
        panel.SetActive(true);
        Assert.Equal(100 + Screen.height * 2, panel.transform.localPosition.y);
        // Each one-second frame moves the panel down by speed, 1000 units; the last check expects
        // exactly 0, so the slide stops on the origin without overshooting it.
        Engine.Frame(1);
        Assert.Equal(100 + Screen.height * 2 - 1000, panel.transform.localPosition.y, 2);
        Engine.Frames(4, 1);
        Assert.Equal(0, panel.transform.localPosition.y);
    }
}
