/*
 * Runs Photon matchmaking for a racing menu. The paid entries (quick race and three tournament
 * tiers) and the free vs entry set gameType, playerLevel and joinlobby, reconnect, and let the
 * Photon callbacks finish the job. OnConnectedToMaster joins the lobby, and OnJoinedLobby starts
 * matchmaking for every mode except vs. qtJoin and vsJoin try a random room that matches their
 * custom properties. When that fails, OnPhotonRandomJoinFailed sets creat and retries, which
 * creates the room instead. OnJoinedRoom then loads scene 2, while lobby room-list updates fill
 * the UI slots with vs rooms.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class networkManager : Photon.MonoBehaviour
{

    public class RoomProperty
    {
        /// <summary>
        /// Keys into each room's custom property hashtable; qtJoin and vsJoin store values under
        /// them and expose some to the lobby.
        /// </summary>
        public const string MapIndex = "MI";
        public const string Mode = "MO";
        public const string Level = "LV";
        public const string Password = "PA";
        public const string odaadi = "VS";
    }

    public Text connectionText;
    public int playerLevel;
    public Text roomName;
    public  string roomName2;
    public Text password;
    public Text password22;
    public string password2;
    public Transform roomList;
    public int sceneName;
    public string gameType;
    public bool joinlobby;
    public bool creat;
    public GameObject loadingscreen;
    public Slider loadingBar;
    AsyncOperation async;
    bool quickkRace;
    public Transform Canvass;

    public Transform Faild;
    int say;
    public Transform MultiKismi;
    public Transform arkadasPanel;
    public InputField field;
    public InputField sifrepanel;

  

   

    // Use this for initialization
    void Start()
    {

        // Resets the PlayerPrefs flags that quickRace and the tournament methods later set, so a
        // new menu session starts from zero.
        PlayerPrefs.SetInt("Oyun_modu", 0);
        PhotonNetwork.autoJoinLobby = true;
        PlayerPrefs.SetInt("tournemen",0);
        PlayerPrefs.SetInt("quickrace",0);
        PhotonNetwork.playerName = PlayerPrefs.GetString("isim");
    }

    public void quickRace()
    {
        // Entry costs 500 currency. With less, nothing happens and no connection is attempted.
        if (PlayerPrefs.GetInt("Currency") >= 500)
        {
            // Disconnects first so that ConnectUsingSettings below starts a new connection. Its
            // OnConnectedToMaster and OnJoinedLobby callbacks then read the gameType and joinlobby
            // set here.
            PhotonNetwork.Disconnect();
            loadingscreen.SetActive(true);
            PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") - 500);
            PlayerPrefs.SetInt("quickrace",1);
            gameType = "quickRace";
            joinlobby = true;
            // With this on, clients in a room load whatever level the master client loads through
            // PhotonNetwork.LoadLevel.
            PhotonNetwork.automaticallySyncScene = true;
            // "1.0" is the game version; Photon matches only clients that connect with the same
            // version string.
            PhotonNetwork.ConnectUsingSettings("1.0");
            StartCoroutine("UpdateConnectionString");

        }
       
    }



    void Update()
    {
        if (async != null && !async.isDone)
        {
            loadingBar.value = async.progress;
        }

     
    }

    void OnConnectedToMaster()
    {
        PhotonNetwork.JoinLobby();
 
    }

    /// <summary>
    /// Shows the detailed connection state every frame until OnJoinedRoom stops it. It is started
    /// and stopped by string name, which StopCoroutine("...") needs in order to find it.
    /// </summary>
    IEnumerator UpdateConnectionString()
    {

        while (true)
        {

            
            connectionText.text = PhotonNetwork.connectionStateDetailed.ToString();
            
            yield return null;
        }
    }


    void OnJoinedLobby()
    {
        PlayerPrefs.SetInt("Oyun_modu", 5);

        PlayerPrefs.SetInt("Yogunluk", 0);
        PlayerPrefs.SetInt("Yol_tur", 1);

 

        // In vs mode no room is joined automatically; vsJoin runs only when the player presses the
        // button wired to vsJoinOrCreate.
        if (gameType == "vs")
        { 
        }
        else
        {
            qtJoin();
        }


    }

    /// <summary>
    /// Acts only when joinlobby is true: quickRace and the tournament methods set it, and
    /// geriMainMenu clears it. With creat false it asks for a random two-player room whose Mode and
    /// Level both match. For example, a level-2 tournament player matches only rooms with Mode
    /// "tournement" and Level 2.
    /// </summary>
    public void qtJoin()
    {


        if (joinlobby == true)
        {
           

            RoomOptions options = new RoomOptions();
            options.maxPlayers = 2;
            options.isVisible = true;
           
         
          

            options.customRoomProperties = new ExitGames.Client.Photon.Hashtable() { { RoomProperty.Mode, gameType }, { RoomProperty.Level, playerLevel } };
            // Only properties listed for the lobby can be filtered on by JoinRandomRoom, so Mode
            // and Level must appear here.
            options.customRoomPropertiesForLobby = new string[] { RoomProperty.Mode, RoomProperty.Level };

            if (creat == false)
            {
                PhotonNetwork.JoinRandomRoom(options.customRoomProperties, 2);
            }
            else if (creat == true)
            {
                PhotonNetwork.CreateRoom(this.roomName2, options, TypedLobby.Default);
            }



        }

    }

    public void vsJoin()
    {
        RoomOptions options = new RoomOptions();
        options.maxPlayers = 2;
        options.isVisible = true;




        // The filter holds the digest and the room name, so a random join succeeds only for a room
        // created with exactly the same name and password.
        options.customRoomProperties = new ExitGames.Client.Photon.Hashtable() { { RoomProperty.Mode, gameType }, { RoomProperty.Password, sifreOzeti(roomName2, password2) }, { RoomProperty.odaadi, roomName2 } };
        options.customRoomPropertiesForLobby = new string[] { RoomProperty.Password, RoomProperty.Mode, RoomProperty.odaadi };

        if (creat == false)
        {
            PhotonNetwork.JoinRandomRoom(options.customRoomProperties, 2);
        }
        else if (creat == true)
        {
            PhotonNetwork.CreateRoom(this.roomName2, options, TypedLobby.Default);
        }



    }



    /// <summary>
    /// Photon calls this when no room matches the filter. Setting creat makes the retry create a
    /// room with the same properties, so the first player creates it and a later player with
    /// matching filters joins it.
    /// </summary>
    public void OnPhotonRandomJoinFailed()
    { 
        if (gameType == "vs")
        { 

            creat = true;
            vsJoin();
        }
        else
        {
            creat = true;
            qtJoin();
        }
      
       
    }

    

    /// <summary>
    /// Stops the status coroutine, shows the loading screen, and loads build scene 2. Other clients
    /// follow because automaticallySyncScene is on.
    /// </summary>
    public void OnJoinedRoom()
    {

        
        
            StopCoroutine("UpdateConnectionString");
            loadingscreen.SetActive(true);
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.LoadLevel(2);
       





    }

    public void tournement()
    {
        gameType = "tournement";
        Canvass.gameObject.SetActive(true);
    }

    public void tournementlevel1()
    {

        // The tiers cost 2000, 5000 and 10000. The tier number goes into playerLevel, which
        // becomes the Level room property, and into the "tournemen" pref.
        if (PlayerPrefs.GetInt("Currency") >= 2000)
        {
            PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") - 2000);
            loadingscreen.SetActive(true);


            PlayerPrefs.SetInt("tournemen", 1);

            PhotonNetwork.Disconnect();

            gameType = "tournement";
            playerLevel = 1;
            joinlobby = true;
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.ConnectUsingSettings("1.0");
           

            StartCoroutine("UpdateConnectionString");

        }
    }

    public void tournementlevel2()
    {

        if (PlayerPrefs.GetInt("Currency") >= 5000)
        {
            PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") - 5000);
            loadingscreen.SetActive(true);


            PlayerPrefs.SetInt("tournemen", 2);

            PhotonNetwork.Disconnect();
            gameType = "tournement";
            playerLevel = 2;
            joinlobby = true;
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.ConnectUsingSettings("1.0");
          

            StartCoroutine("UpdateConnectionString");

        }
    }

    public void tournementlevel3()
    {

        if (PlayerPrefs.GetInt("Currency") >= 10000)
        {
            PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency") - 10000);
            loadingscreen.SetActive(true);
            PhotonNetwork.Disconnect();


            PlayerPrefs.SetInt("tournemen", 3);

            gameType = "tournement";
            playerLevel = 3;
            joinlobby = true;
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.ConnectUsingSettings("1.0");
          

            StartCoroutine("UpdateConnectionString");

        }
    }

    /// <summary>
    /// Free, and leaves joinlobby alone, so reaching the lobby does not start matchmaking for this
    /// mode.
    /// </summary>
    public void vs()
    {
        PhotonNetwork.Disconnect();
        

        gameType = "vs";
      

        PhotonNetwork.automaticallySyncScene = true;
        PhotonNetwork.ConnectUsingSettings("1.0");
     

        StartCoroutine("UpdateConnectionString");

    }

    /// <summary>
    /// vsJoin sends its request first; creat and say are then reset for the next attempt.
    /// </summary>
    public void vsJoinOrCreate()
    {
        vsJoin();
        creat = false;
        say = 0;
    }

  
    void OnReceivedRoomListUpdate()
    {
       
        // Blanks every slot's text and its first child's text before refilling, so stale room
        // names do not linger.
        for (int i = 0; i < roomList.transform.childCount; i++)
        {

            roomList.transform.GetChild(i).GetComponent<Text>().text = string.Empty;
            roomList.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = string.Empty;
            say = 0;

        }

        foreach (RoomInfo room in PhotonNetwork.GetRoomList())
        {
            Debug.Log("333sikik sie");
            // ContainsValue checks values, not keys, so any room with a property equal to "vs"
            // qualifies. Slots fill in order until they run out; with 3 slots and 5 vs rooms, only
            // the first 3 are shown.
            if (room.customProperties.ContainsValue("vs") && say < roomList.transform.childCount)
            {   Debug.Log("333sikik kaan");
                roomList.transform.GetChild(say).GetComponent<Text>().text = room.name;
                roomList.transform.GetChild(say).GetChild(0).GetComponent<Text>().text = "join";
                say++;
            }
            
        }
    }
   
   
  

    public void geriMainMenu()
    {
        // Clearing joinlobby stops qtJoin from matchmaking if a lobby is joined again later.
        joinlobby = false;
        PhotonNetwork.Disconnect();
    }

    public void odaadi()
    {

        // Copies UI text into the name that vsJoin uses both for creating the room and for the
        // digest.
        roomName2 = roomName.text;
    }

    public void sifre()
    {
        password2 = password.text;
    }

    public void sifre2()
    {
        password2 = password22.text;
    }

    public void PanelAc()
    {
        MultiKismi.gameObject.SetActive(true);
    }

    public void ArkadasinlaOynaPanel()
    {
        arkadasPanel.gameObject.SetActive(true);
    }


    public void sifreDegis()
    {
        // Copies the password panel's text into the other input field.
        field.GetComponent<InputField>().text = sifrepanel.GetComponent<InputField>().text;
    }

    /// <summary>
    /// The lobby lists this digest of the room's name and password, never the password itself.
    /// </summary>
    public static string sifreOzeti(string oda, string sifre)
    {
        // Joins name and password with a newline before hashing, so "ab" plus "" and "a" plus "b"
        // give different inputs. The 32-byte SHA-256 result becomes uppercase hex pairs joined by
        // hyphens, 95 characters long.
        return System.BitConverter.ToString(System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(oda + "\n" + sifre)));
    }

}
