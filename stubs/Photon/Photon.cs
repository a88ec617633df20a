// Stand-in for the Photon multiplayer client (classic PUN) and its cloud. The cloud is an in-memory room
// list for this process; each answer arrives on a later frame (Engine.Tick), never inside the call. Each
// frame the owned PhotonView's OnPhotonSerializeView is written into a stream and read into every other
// view of that viewID in the scene: the remote copy, in this one process.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public int viewID;
    public bool isMine;
}

public class PhotonPlayer { }
public class PhotonMessageInfo { }

public class PhotonStream
{
    readonly List<object> values;
    int read;
    public PhotonStream(bool isWriting, List<object> values) { this.isWriting = isWriting; this.values = values; }
    public bool isWriting { get; }
    public void SendNext(object value) => values.Add(value);
    public object ReceiveNext() => values[read++];
}

public class RoomInfo
{
    public RoomInfo(string name, ExitGames.Client.Photon.Hashtable customProperties) { this.name = name; this.customProperties = customProperties; }
    public string name { get; }
    public ExitGames.Client.Photon.Hashtable customProperties { get; }
    public int playerCount;
    public byte maxPlayers;
    public bool isVisible = true;
}

public class RoomOptions
{
    public byte maxPlayers;
    public bool isVisible;
    public ExitGames.Client.Photon.Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public enum ClientState { PeerCreated, ConnectingToMasterserver, ConnectedToMaster, JoinedLobby, Joined, Disconnected }

public class NetworkingPeer
{
    /// <summary>Nothing waits to be sent in this process: every request is already queued.</summary>
    public bool SendOutgoingCommands() => true;
}

public static class PhotonNetwork
{
    /// <summary>The cloud's rooms, shared by everyone in this process.</summary>
    public static readonly List<RoomInfo> cloudRooms = new List<RoomInfo>();
    static readonly List<Action> answers = new List<Action>();
    static RoomInfo room;
    static bool created;

    public static bool autoJoinLobby = true;
    public static string playerName = "";
    public static bool automaticallySyncScene;
    public static readonly NetworkingPeer networkingPeer = new NetworkingPeer();
    public static ClientState connectionStateDetailed { get; private set; }
    public static bool isMasterClient => room != null && created;

    static PhotonNetwork()
    {
        Engine.Tick += Service;
        Engine.Cleared += () =>
        {
            cloudRooms.Clear();
            answers.Clear();
            room = null;
            connectionStateDetailed = ClientState.PeerCreated;
            autoJoinLobby = true;
            playerName = "";
            automaticallySyncScene = false;
        };
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        connectionStateDetailed = ClientState.ConnectingToMasterserver;
        answers.Add(() =>
        {
            connectionStateDetailed = ClientState.ConnectedToMaster;
            if (autoJoinLobby) EnterLobby();
            else Send("OnConnectedToMaster");
        });
        return true;
    }

    public static bool JoinLobby()
    {
        answers.Add(EnterLobby);
        return true;
    }

    /// <summary>Joins a listed room with room left whose properties hold every expected one.</summary>
    public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
    {
        if (!Connected()) return false;
        answers.Add(() =>
        {
            var match = cloudRooms.FirstOrDefault(r => r.playerCount < r.maxPlayers
                && (expectedMaxPlayers == 0 || r.maxPlayers == expectedMaxPlayers)
                && expectedCustomRoomProperties.All(p => r.customProperties.TryGetValue(p.Key, out var v) && Equals(v, p.Value)));
            if (match == null) Send("OnPhotonRandomJoinFailed");
            else Enter(match, false);
        });
        return true;
    }

    /// <summary>Lists a new room with those of the options' properties that are named for the lobby (the
    /// only ones a lobby client sees and a random join matches); its creator is the master client.</summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!Connected()) return false;
        answers.Add(() =>
        {
            var listed = new ExitGames.Client.Photon.Hashtable();
            foreach (var key in roomOptions.customRoomPropertiesForLobby ?? new string[0])
                if (roomOptions.customRoomProperties != null && roomOptions.customRoomProperties.TryGetValue(key, out var value)) listed[key] = value;
            var newRoom = new RoomInfo(string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName, listed)
            { maxPlayers = roomOptions.maxPlayers, isVisible = roomOptions.isVisible };
            cloudRooms.Add(newRoom);
            Enter(newRoom, true);
        });
        return true;
    }

    public static bool LeaveRoom()
    {
        if (room == null) return false;
        if (--room.playerCount == 0) cloudRooms.Remove(room);
        room = null;
        connectionStateDetailed = ClientState.ConnectedToMaster;
        return true;
    }

    public static void Disconnect()
    {
        LeaveRoom();
        answers.Clear();
        connectionStateDetailed = ClientState.Disconnected;
    }

    public static void LoadLevel(int levelNumber) => Application.LoadLevel(levelNumber);

    public static RoomInfo[] GetRoomList() => cloudRooms.Where(r => r.isVisible).ToArray();

    static bool Connected() =>
        connectionStateDetailed == ClientState.ConnectedToMaster || connectionStateDetailed == ClientState.JoinedLobby;

    static void EnterLobby()
    {
        connectionStateDetailed = ClientState.JoinedLobby;
        Send("OnJoinedLobby");
        answers.Add(() => Send("OnReceivedRoomListUpdate"));
    }

    static void Enter(RoomInfo joined, bool creator)
    {
        joined.playerCount++;
        room = joined;
        created = creator;
        connectionStateDetailed = ClientState.Joined;
        Send("OnJoinedRoom");
    }

    /// <summary>A callback reaches every script in the scene.</summary>
    static void Send(string callback, params object[] args)
    {
        foreach (var script in Engine.Live()) Engine.Call(script, callback, args);
    }

    static void Service()
    {
        var due = answers.ToList();
        answers.Clear();
        foreach (var answer in due) answer();
        foreach (var view in Engine.Live().OfType<PhotonView>().Where(v => v.isMine).ToList())
        {
            var values = new List<object>();
            Serialize(view, new PhotonStream(true, values));
            foreach (var copy in Engine.Live().OfType<PhotonView>().Where(v => v != view && v.viewID == view.viewID).ToList())
                Serialize(copy, new PhotonStream(false, values));
        }
    }

    static void Serialize(PhotonView view, PhotonStream stream)
    {
        foreach (var script in view.gameObject.components.OfType<UnityEngine.MonoBehaviour>().ToList())
            Engine.Call(script, "OnPhotonSerializeView", stream, new PhotonMessageInfo());
    }
}
