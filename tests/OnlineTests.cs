using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ExitGames.Client.Photon;
using Heyzap.Internal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests : EngineTest
{
    static Scene0 Lobby(int coins = 0)
    {
        // Coins are written after the load, so the lobby starts with exactly the test's amount.
        PlayerPrefs.SetInt("ilk", 3);
        var scene = Scene0.Build();
        Engine.Frame(0.1f);
        PlayerPrefs.SetInt("Currency", coins);
        return scene;
    }

    static RoomInfo Waiting(string name, Hashtable properties)
    {
        // One of the room's two places is taken, so a single join fills it.
        var room = new RoomInfo(name, properties) { maxPlayers = 2, playerCount = 1 };
        PhotonNetwork.cloudRooms.Add(room);
        return room;
    }

    static void InRoom(bool master)
    {
        PhotonNetwork.ConnectUsingSettings("1.0");
        Engine.Frame(0.1f);
        // The master opens its own room named race; the other side first adds a waiting room, then
        // joins by that room's empty properties.
        if (master) PhotonNetwork.CreateRoom("race", new RoomOptions { maxPlayers = 2 }, TypedLobby.Default);
        else PhotonNetwork.JoinRandomRoom(Waiting("race", new Hashtable()).customProperties, 2);
        Engine.Frame(0.1f);
    }

    static GameObject Tagged(string tag, int children, params Type[] types)
    {
        var tagged = new GameObject(tag, types) { tag = tag };
        for (int i = 0; i < children; i++)
        {
            var child = new GameObject(i.ToString(), typeof(Image), typeof(Text));
            child.transform.parent = tagged.transform;
            // Children of the flag and manken holders start off so a test can see the script
            // switch one on; all other children start on.
            child.SetActive(tag != "bayraklar" && tag != "bayraklar1" && tag != "manken");
        }
        return tagged;
    }

    static string Text(string tag, int child = -1)
    {
        var found = GameObject.FindGameObjectWithTag(tag).transform;
        // A child of -1 reads the Text on the tagged object itself.
        return (child < 0 ? found : found.GetChild(child)).GetComponent<Text>().text;
    }

    static positionAndRotation Car(string name, int viewID, bool mine)
    {
        var car = new GameObject(name, typeof(PhotonView), typeof(positionAndRotation), typeof(RCC_CarControllerV3),
            typeof(Rigidbody), typeof(HR_PlayerHandler), typeof(HR_ModApplier));
        car.GetComponent<PhotonView>().viewID = viewID;
        car.GetComponent<PhotonView>().isMine = mine;
        car.GetComponent<HR_ModApplier>().bodyRenderer = new GameObject("body", typeof(MeshRenderer));
        // This chassis child, with a joint and a body, is what a remote copy is expected to lose
        // its joint on and freeze.
        new GameObject("Chassis Joint(Clone)", typeof(ConfigurableJoint), typeof(Rigidbody)).transform.parent = car.transform;
        var script = car.GetComponent<positionAndRotation>();
        script.araclar = new GameObject("araclar");
        script.finish = new GameObject("finish");
        // The traffic and finish templates start inactive; the race is expected to place clones
        // named araclar(Clone) and finish(Clone).
        script.araclar.SetActive(false);
        script.finish.SetActive(false);
        return script;
    }

    /// <summary>Scene 2 of an online race after an earlier one: the objects that positionAndRotation
    /// finds by tag and name, and the owned car.</summary>
    static positionAndRotation Race(bool master)
    {
        // Mode 5, with basladi and emrecik set and a room joined or created, comes before scene 2
        // is loaded and filled.
        PlayerPrefs.SetInt("Oyun_modu", 5);
        PlayerPrefs.SetInt("basladi", 1);
        PlayerPrefs.SetInt("emrecik", 1);
        InRoom(master);
        Application.LoadLevel(2);
        Tagged("gameOverCanvas", 0);
        Tagged("benimAdim", 0, typeof(Text));
        Tagged("RakipAd", 0, typeof(Text));
        Tagged("GamePlayHandler", 0, typeof(HR_GamePlayHandler), typeof(heyzap_menu));
        new GameObject("HR_CarCamera");
        Tagged("MainCamera", 0, typeof(Camera), typeof(RCCCarCamera));
        Tagged("quickRace", 0);
        Tagged("bayraklar", 9);
        Tagged("bayraklar1", 9);
        for (int i = 1; i <= 5; i++) Tagged("smiley" + i, 0, typeof(Image));
        Tagged("secim1", 5);
        Tagged("kazandin", 1, typeof(Image));
        var panel = new GameObject("earnedPanel", typeof(Image));
        Tagged("earned", 2, typeof(Text)).transform.parent = panel.transform;
        new GameObject("1").transform.parent = panel.transform;
        Tagged("manken", 3, typeof(Animation));
        return Car("m4(Clone)", 1, true);
    }

    /// <summary>A race as master whose opponent has raised its start flag, run to the given second.</summary>
    static positionAndRotation Started(int seconds)
    {
        var car = Race(true);
        // The rival has viewID 2 and is not owned; setting its basla stands for the opponent's
        // start flag.
        Car("Zenvotro", 2, false).basla = true;
        Engine.Frames(seconds, 1);
        return car;
    }

    [Theory]
    [InlineData(500, false, 0, 2, true)]
    [InlineData(500, true, 0, 2, false)]
    [InlineData(499, false, 499, 0, false)]
    public void QuickRacePaysThenJoinsOrCreatesRoomAndLoadsRace(int coins, bool waiting, int left, int scene, bool master)
    {
        var lobby = Lobby(coins);
        // Rows: 500 coins with no waiting room pays and creates the room as master; with a waiting
        // quickRace room it joins that room instead; 499 coins pays nothing, stays in scene 0 and
        // never connects.
        if (waiting) Waiting("waiting", new Hashtable { { "MO", "quickRace" }, { "LV", 0 } });
        lobby.network.quickRace();
        Engine.Frames(6, 0.1f);
        Assert.Equal(left, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(master, PhotonNetwork.isMasterClient);
        Assert.Equal(coins >= 500 ? 5 : 0, PlayerPrefs.GetInt("Oyun_modu"));
        Assert.Equal(coins >= 500 ? ClientState.Joined : ClientState.PeerCreated, PhotonNetwork.connectionStateDetailed);
        Assert.Equal(coins >= 500, lobby.network.loadingscreen.activeSelf);
    }

    [Theory]
    [InlineData(1, 2000)]
    [InlineData(2, 5000)]
    [InlineData(3, 10000)]
    public void TournamentLevelPaysItsFeeAndRacesAtItsLevel(int level, int fee)
    {
        var lobby = Lobby(10000);
        lobby.network.tournement();
        Assert.True(lobby.network.Canvass.gameObject.activeSelf);
        // Levels 1, 2 and 3 take 2000, 5000 and 10000 from 10000 coins, and the single room
        // created carries the level under LV.
        Program.Press(lobby.scripts, "tournementlevel" + level);
        Engine.Frames(6, 0.1f);
        Assert.Equal(10000 - fee, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(level, PlayerPrefs.GetInt("tournemen"));
        Assert.Equal(level, PhotonNetwork.cloudRooms.Single().customProperties["LV"]);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData("1234", 2, false, 0)]
    [InlineData("0000", 1, true, 3)]
    public void VersusListsFriendsRoomAndJoinsItByNameAndPasswordOrCreatesOne(string password, int friendsPlayers, bool created, int others)
    {
        var lobby = Lobby();
        Waiting("kaan", new Hashtable { { "MO", "vs" }, { "PA", networkManager.sifreOzeti("kaan", "1234") }, { "VS", "kaan" } });
        for (int i = 0; i < others; i++) Waiting("oda" + i, new Hashtable { { "MO", "vs" } });
        // Anything written to standard error while listing and joining fails the test; the old
        // writer is put back before the assertions.
        var errors = new StringWriter();
        var stderr = Console.Error;
        Console.SetError(errors);
        lobby.network.vs();
        Engine.Frames(3, 0.1f);
        var row = lobby.network.roomList.GetChild(0);
        Assert.Equal("kaan", row.GetComponent<Text>().text);
        Assert.Equal("join", row.GetChild(0).GetComponent<Text>().text);
        // The typed password passes through sifrepanel, sifreDegis, field and password before
        // odaadi, sifre and vsJoinOrCreate. With 1234 the friend's room fills to 2; with 0000 it
        // stays at 1 and a new room is created as master.
        lobby.network.sifrepanel.text = password;
        lobby.network.sifreDegis();
        lobby.network.password.text = lobby.network.field.text;
        lobby.network.roomName.text = "kaan";
        lobby.network.odaadi();
        lobby.network.sifre();
        lobby.network.vsJoinOrCreate();
        Engine.Frames(6, 0.1f);
        Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Assert.Equal(friendsPlayers, PhotonNetwork.cloudRooms[0].playerCount);
        Assert.Equal(created, PhotonNetwork.isMasterClient);
        Assert.Equal(2, Application.loadedLevel);
        // The plain password must not appear among any room's property values.
        Assert.DoesNotContain(password, PhotonNetwork.GetRoomList().SelectMany(r => r.customProperties.Values));
    }

    [Fact]
    public void LobbyStartsCleanShowsConnectionAndOpensPanels()
    {
        PlayerPrefs.SetString("isim", "Ayse");
        PlayerPrefs.SetInt("Oyun_modu", 5);
        PlayerPrefs.SetInt("tournemen", 2);
        var lobby = Lobby(500);
        Assert.Equal("Ayse", PhotonNetwork.playerName);
        // Leftover Oyun_modu and tournemen keys must be zeroed when the lobby loads.
        Assert.Equal(0, PlayerPrefs.GetInt("Oyun_modu") + PlayerPrefs.GetInt("tournemen"));
        lobby.network.quickRace();
        Assert.True(lobby.network.loadingscreen.activeSelf);
        Engine.Frame(0.1f);
        Assert.Equal("JoinedLobby", lobby.network.connectionText.text);
        lobby.network.geriMainMenu();
        Assert.Equal(ClientState.Disconnected, PhotonNetwork.connectionStateDetailed);
        lobby.network.PanelAc();
        lobby.network.ArkadasinlaOynaPanel();
        Assert.True(lobby.network.MultiKismi.gameObject.activeSelf && lobby.network.arkadasPanel.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 2)]
    public void CarTakesModelFromCloneNameAndRacerNameFromRole(bool master, int key)
    {
        var car = Race(master);
        // From the name m4(Clone) the car gets Araba 4. The master is Racer1 with Master key 1 and
        // basla2 true; the other side is Racer2 with key 2.
        Engine.Frame(0.1f);
        Assert.Equal(4, car.Araba);
        Assert.Equal(master ? "Racer1" : "Racer2", PhotonNetwork.playerName);
        Assert.Equal(key, PlayerPrefs.GetInt("Master"));
        Assert.Equal(master, car.basla2);
        Assert.Equal(master ? "Racer1" : "Racer2", Text("benimAdim"));
        Assert.Equal(master ? "Racer2" : "Racer1", Text("RakipAd"));
    }

    [Fact]
    public void CarScriptRemovesItselfOutsideOnlineMode()
    {
        var car = Race(true);
        PlayerPrefs.SetInt("Oyun_modu", 1);
        Engine.Frame(0.1f);
        Assert.Null(car.gameObject.GetComponent<positionAndRotation>());
    }

    [Fact]
    public void OwnedCarValuesReachRemoteCopyWhichEasesAndLosesItsPhysics()
    {
        var car = Race(true);
        // This car has the owned car's viewID but is not owned, so it acts as the owned car's
        // remote copy.
        var copy = Car("copy", 1, false);
        car.isim = "Ayse";
        Engine.Frames(2, 0.02f);
        Assert.Equal((4, "Racer1", "Ayse", true), (copy.Araba, copy.name, copy.isim, copy.basla2));
        Assert.Null(copy.GetComponent<Rigidbody>());
        Assert.Null(copy.GetComponent<HR_PlayerHandler>());
        Assert.False(copy.GetComponent<RCC_CarControllerV3>().enabled);
        var chassis = copy.transform.FindChild("Chassis Joint(Clone)");
        Assert.Null(chassis.GetComponent<ConfigurableJoint>());
        Assert.Equal(RigidbodyConstraints.FreezePosition, chassis.GetComponent<Rigidbody>().constraints);
        // After ten 0.02 s frames in all, the copy's x must lie between -0.9 and -0.4.
        Engine.Frames(8, 0.02f);
        Assert.InRange(copy.transform.position.x, -0.9f, -0.4f);
    }

    [Fact]
    public void BothStartFlagsStartRaceThenTrafficFinishLineAndControl()
    {
        // At 10 s the quickRace object is still there, no traffic clone exists and the engine is
        // off. At 12 s the quickRace object is gone, the third manken child shows and plays,
        // traffic sits at z 64.21, and the engine runs without control. Control arrives by 17 s,
        // with the finish at z 928.61.
        var car = Started(1);
        Assert.Equal(1, PlayerPrefs.GetInt("basladi"));
        Engine.Frames(9, 1);
        Assert.NotNull(GameObject.FindWithTag("quickRace"));
        Assert.Null(GameObject.Find("araclar(Clone)"));
        Assert.False(car.GetComponent<RCC_CarControllerV3>().engineRunning);
        Engine.Frames(2, 1);
        Assert.Null(GameObject.FindWithTag("quickRace"));
        var manken = GameObject.FindWithTag("manken");
        Assert.True(manken.transform.GetChild(2).gameObject.activeSelf && manken.GetComponent<Animation>().isPlaying);
        Assert.Equal(64.21f, GameObject.Find("araclar(Clone)").transform.position.z);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().engineRunning);
        Assert.False(car.GetComponent<RCC_CarControllerV3>().canControl);
        Engine.Frames(5, 1);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Equal(928.61f, GameObject.Find("finish(Clone)").transform.position.z);
    }

    [Theory]
    [InlineData(1, 0, 0, 2000, 1)]
    [InlineData(0, 2, 0, 10000, 1)]
    [InlineData(0, 3, 1, 20000, 0)]
    public void OwnedCarReachingLineWinsPayoutByRaceType(int quick, int tournament, int noAds, int payout, int interstitials)
    {
        PlayerPrefs.SetInt("quickrace", quick);
        PlayerPrefs.SetInt("tournemen", tournament);
        PlayerPrefs.SetInt("Reklam", noAds);
        var car = Started(17);
        // Moving the owned car to z 930 puts it past the finish at 928.61. Rows: quickrace pays
        // 2000, tournament 2 pays 10000 and tournament 3 pays 20000; Reklam 1 leaves out the
        // interstitial.
        car.transform.position = new Vector3(0, 0, 930);
        Engine.Frame(1);
        Assert.Equal("YOU WİN", Text("kazandin", 0));
        Assert.Equal(payout.ToString(), Text("earned", 0));
        Assert.Equal(payout, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(interstitials, HZLog.shown.Count(s => s == "interstitial"));
        Assert.Null(GameObject.FindWithTag("GamePlayHandler"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void OpponentsFinishShowsYouLose()
    {
        Race(true);
        var rival = Car("Zenvotro", 2, false);
        Engine.Frame(0.1f);
        // Setting the rival's bitti to 1 ends the race as a loss: the camera script stops, time
        // freezes, and an interstitial follows within three more frames.
        rival.bitti = 1;
        Engine.Frame(0.1f);
        Assert.Equal("YOU LOSE", Text("kazandin", 0));
        Assert.Equal("LOST", Text("earned"));
        Assert.False(Camera.main.GetComponent<RCCCarCamera>().enabled);
        Assert.Equal(0, Time.timeScale);
        Engine.Frames(3, 0.1f);
        Assert.Equal(1, HZLog.shown.Count(s => s == "interstitial"));
    }

    [Theory]
    [InlineData(1, 0, false, 500, 0)]
    [InlineData(0, 3, false, 10000, 0)]
    [InlineData(1, 0, true, 0, 2)]
    public void OpponentLeavingBeforeStartRefundsEntryAndReturnsToMenu(int quick, int tournament, bool started, int refund, int scene)
    {
        PlayerPrefs.SetInt("quickrace", quick);
        PlayerPrefs.SetInt("tournemen", tournament);
        var car = Race(true);
        Car("Zenvotro", 2, false).basla = started;
        Engine.Frame(1);
        // The Photon callback is delivered by SendMessage with a new player. Rows: before the
        // start, a quick race refunds 500 and a tournament 3 race refunds 10000, each returning to
        // scene 0; after the start nothing is refunded and scene 2 stays. Every row disconnects.
        car.gameObject.SendMessage("OnPhotonPlayerDisconnected", new PhotonPlayer());
        Assert.Equal(refund, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(ClientState.Disconnected, PhotonNetwork.connectionStateDetailed);
    }

    [Fact]
    public void PauseLeavesRoomDisconnectsAndLoadsMenu()
    {
        var car = Race(true);
        Engine.Frame(0.1f);
        // A pause must empty the room list, disconnect and load scene 0, all within this one call.
        car.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Empty(PhotonNetwork.cloudRooms);
        Assert.Equal(ClientState.Disconnected, PhotonNetwork.connectionStateDetailed);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EmojiRaisedForFiveSecondsAndShownOnRemoteCopy()
    {
        var car = Race(true);
        Car("copy", 1, false);
        Engine.Frame(0.1f);
        // Child 2 of secim1 is renamed 3 for one frame, then back to 2. After that smile3 and the
        // smiley3 image show, and after 50 frames of 0.1 s (5 s) both are off.
        var choice = GameObject.FindWithTag("secim1").transform.GetChild(2);
        choice.name = "3";
        Engine.Frame(0.1f);
        choice.name = "2";
        Engine.Frame(0.1f);
        var smiley = GameObject.FindWithTag("smiley3").GetComponent<Image>();
        Assert.True(car.smile3 == 1 && smiley.enabled);
        Engine.Frames(50, 0.1f);
        Assert.True(car.smile3 == 0 && !smiley.enabled);
    }

    [Fact]
    public void FlagsFollowSystemLanguageAndCopyWearsOwnersColour()
    {
        var language = CultureInfo.CurrentUICulture;
        // The UI culture is switched to tr-TR and restored before the assertions; with that
        // culture, child 8 of both flag holders must be on.
        CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
        // The key embeds the owned car's ToString form, its name followed by its type in
        // parentheses, as Object.ToString builds it.
        PlayerPrefs.SetInt("Renk_arac_m4(Clone) (UnityEngine.GameObject)", 3);
        Race(true);
        var copy = Car("copy", 1, false);
        copy.m4_garaj_kirmizi = new[] { new Material() };
        Engine.Frames(3, 0.1f);
        CultureInfo.CurrentUICulture = language;
        Assert.True(GameObject.FindWithTag("bayraklar").transform.GetChild(8).gameObject.activeSelf);
        Assert.True(GameObject.FindWithTag("bayraklar1").transform.GetChild(8).gameObject.activeSelf);
        // Colour 3, saved for the owned car, makes the copy's body use the very array assigned to
        // m4_garaj_kirmizi.
        Assert.Same(copy.m4_garaj_kirmizi, copy.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials);
    }

    [Theory]
    [InlineData(5, 0)]
    [InlineData(1, 1)]
    public void BackToMenuLeavesRoomOnlyInOnlineMode(int mode, int rooms)
    {
        InRoom(true);
        Application.LoadLevel(2);
        PlayerPrefs.SetInt("Oyun_modu", mode);
        // Only mode 5 leaves the room; mode 1 keeps the one room, and both modes load scene 0.
        new GameObject("back", typeof(geri_don_multi)).GetComponent<geri_don_multi>().geri_don();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(rooms, PhotonNetwork.cloudRooms.Count);
    }
}
