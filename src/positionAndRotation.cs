/*
 * Runs one car's side of a two-player online race in game mode 5, with one instance on every car,
 * whether owned or remote. Start labels the local player Racer1 (master) or Racer2, and
 * FixedUpdate copies the basla and basla2 flags from the object named "Zenvotro". Once both flags
 * are set on the owned car, baslat, yarisiBaslat and kamerasaniye run in turn to release physics
 * and control. OnPhotonSerializeView sends pose, flags, car index, Renk, smile flags and language
 * from the owner to its remote copy, which drops its own physics and eases toward that pose.
 * LateUpdate spawns traffic and the finish, shows the win or lose screen and writes rewards to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

/// <summary>
/// Code that acts on the local car is guarded by photonView.isMine. The other branches run on the
/// copy that mirrors the opponent, using only the values read in OnPhotonSerializeView.
/// </summary>
public class positionAndRotation : Photon.MonoBehaviour
{
    /// <summary>
    /// The owner refreshes this pose every FixedUpdate and sends it; the remote copy eases toward
    /// it. Start seeds it from the spawn transform, so the first pose sent is never the zero
    /// default.
    /// </summary>
    Vector3 eskipos;
    Quaternion eskirot;
    /// <summary>
    /// Both flags travel in the stream, so each side can also read the other car's copy of them.
    /// </summary>
    public bool basla = false;
    public bool basla2 = false;
    /// <summary>
    /// This field hides the inherited Object.name, so name and this.name in this class read this
    /// string. transform.name, used in Start, still reads the GameObject's name.
    /// </summary>
    public string name;
    public string isim;
    public bool kazandim = false;
    /// <summary>
    /// Rebuilt from Araba on every LateUpdate and also synced. It selects the material set on the
    /// remote copy and forms part of the owner's Renk PlayerPrefs key.
    /// </summary>
    private string player_isim;
   
    /// <summary>
    /// The remote copy picks one of these arrays by car and by Renk: 0 for _beyaz, 1 for _gri, 2
    /// for _mavi, 3 for _kirmizi, 4 for _sari and 5 for _siyah. Any other Renk leaves the body
    /// materials as they are.
    /// </summary>
    public Material[] Scirocco_garaj_beyaz;
    public Material[] m3_garaj_beyaz;
    public Material[] m4_garaj_beyaz;
    public Material[] amg_garaj_beyaz;
    public Material[] skyline_garaj_beyaz;
    public Material[] revolt_garaj_beyaz;
    public Material[] range_garaj_beyaz;
    public Material[] Scirocco_garaj_gri;
    public Material[] m3_garaj_gri;
    public Material[] m4_garaj_gri;
    public Material[] amg_garaj_gri;
    public Material[] skyline_garaj_gri;
    public Material[] revolt_garaj_gri;
    public Material[] range_garaj_gri;
    public Material[] Scirocco_garaj_mavi;
    public Material[] m3_garaj_mavi;
    public Material[] m4_garaj_mavi;
    public Material[] amg_garaj_mavi;
    public Material[] skyline_garaj_mavi;
    public Material[] revolt_garaj_mavi;
    public Material[] range_garaj_mavi;
    public Material[] Scirocco_garaj_kirmizi;
    public Material[] m3_garaj_kirmizi;
    public Material[] m4_garaj_kirmizi;
    public Material[] amg_garaj_kirmizi;
    public Material[] skyline_garaj_kirmizi;
    public Material[] revolt_garaj_kirmizi;
    public Material[] range_garaj_kirmizi;
    public Material[] Scirocco_garaj_sari;
    public Material[] m3_garaj_sari;
    public Material[] m4_garaj_sari;
    public Material[] amg_garaj_sari;
    public Material[] skyline_garaj_sari;
    public Material[] revolt_garaj_sari;
    public Material[] range_garaj_sari;
    public Material[] Scirocco_garaj_siyah;
    public Material[] m3_garaj_siyah;
    public Material[] m4_garaj_siyah;
    public Material[] amg_garaj_siyah;
    public Material[] skyline_garaj_siyah;
    public Material[] revolt_garaj_siyah;
    public Material[] range_garaj_siyah;

    /// <summary>
    /// Set when the app is paused or the other player leaves. Once the finish exists, it makes the
    /// owner's car count as finished.
    /// </summary>
    private bool bit;
    public Text adin;
    public Transform HR_GameplayHandlerr;
    public Transform car_camera;
    public Transform MasterAraba;
    public Transform QuickRace;
    public Text BenimAd;
    public Text SeninAd;
    public GameObject TrafikArabalari;
    public GameObject finish_pref;
    public GameObject araclar;
    public GameObject finish;
    public Transform GameOverKanvas;
    public Transform Bitcanvas;
    public Transform earned;
    public Transform geri_sayim;
    public int say = 0;
    private bool finishs;
    private bool trafiks;
    /// <summary>
    /// 0 or 1, and synced. The owner sets it to 1 on finishing. The opponent's client reads it on
    /// its remote copy and shows its lose screen.
    /// </summary>
    public int bitti = 0;
    /// <summary>
    /// Each is 1 while the matching secim1 child carries the expected name, and bekle returns it to
    /// 0. The remote copy shows or hides smiley1..smiley5 from these values.
    /// </summary>
    public int smile1 = 0;
    public int smile2 = 0;
    public int smile3 = 0;
    public int smile4 = 0;
    public int smile5 = 0;
    /// <summary>
    /// Language index 0–8 picked by the owner and synced, so the other client can show the
    /// opponent's flag from bayraklar1.
    /// </summary>
    public int dil;
    public Transform smiley1;
    public Transform smiley2;
    public Transform smiley3;
    public Transform smiley4;
    public Transform smiley5;
    public Transform bayraklar;
    public Transform bayraklar1;
    public Transform secim1;
    private Transform manken;
    /// <summary>
    /// once lets the basla copy in FixedUpdate run a single time. once4 lets the start animation in
    /// baslat play only once.
    /// </summary>
    bool once = true;
    bool once4 = true;
    bool renk_calis = true;
    /// <summary>
    /// Set in Start only on the owned car, from its clone name: Scirokko 0, amg 1, m3 2, skyline 3,
    /// m4 4, revolt 5, range 6. It stays -1 if the name matches none of these. Remote copies take
    /// the value from the stream.
    /// </summary>
    public int Araba = -1;
    /// <summary>
    /// The owner loads it from PlayerPrefs each LateUpdate and syncs it. The remote copy uses it to
    /// pick a material array.
    /// </summary>
    public int Renk = -1;
    public bool kinematic;
    public Component sase;
    public GameObject sase_obje;
    /// <summary>
    /// once2 and once5 make the traffic spawn run only once. oncex keeps the win or lose screen and
    /// its payout to a single run.
    /// </summary>
    bool once2 = true, once5 = true, once6 = true, once7 = true, once8 = true, once9 = true, once10 = true, oncex = true;
    bool once9_1;
    /// <summary>
    /// deg lets the master's car be placed at the start once. once1 lets the remote copy strip its
    /// physics once. once3 lets the basla2 copy run once.
    /// </summary>
    public bool deg = true, once1 = true, once3 = true;
    public bool emrelik = true;
	/// <summary>
	/// Any pause ends the match outright: leave the room, disconnect, and go back to scene 0.
	/// Resuming does nothing, since the scene has already been left.
	/// </summary>
	void OnApplicationPause(bool paused){
		if(paused)
		{
			bit = true;
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
			// Pushes the queued leave and disconnect commands out right away, because the level
			// load follows at once.
			PhotonNetwork.networkingPeer.SendOutgoingCommands();
			Application.LoadLevel (0);
		}
		else{
			
		}
	}
	/// <summary>
	/// Called when the other player leaves. Both paths disconnect. Before the race has begun the
	/// player is sent back with a payout; after that, bit alone ends the race as a win in
	/// LateUpdate.
	/// </summary>
	void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
			bit = true;
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
		// "basladi" is reset to 0 in Start and set to 1 when baslat begins. So this payout applies
		// only during matchmaking and the wait before the countdown.
		if(PlayerPrefs.GetInt("basladi") == 0)
		{
			PlayerPrefs.SetInt("bulunamadi",1);
			// These checks are separate ifs, so the amounts add up. For example, quickrace 1 with
			// tournemen 2 adds 500 + 5000 = 5500.
			if(PlayerPrefs.GetInt("quickrace") == 1)
			{
				PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 500);
			}
			if(PlayerPrefs.GetInt("tournemen") == 1)
			{
				PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 2000);
			}
			if(PlayerPrefs.GetInt("tournemen") == 2)
			{
				PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 5000);
			}
			if(PlayerPrefs.GetInt("tournemen") == 3)
			{
				PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 10000);
			}
			Application.LoadLevel (0);
		}
	}
	/// <summary>
	/// Write and read order must match exactly: 17 values, with their types cast back in the same
	/// sequence. A value added on one side without the other shifts every later read and breaks the
	/// casts.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
		{
			stream.SendNext(eskipos);
			stream.SendNext(eskirot);
			stream.SendNext(this.name);
			stream.SendNext(basla);
			stream.SendNext(basla2);
			stream.SendNext(kazandim);
			stream.SendNext(Araba);
			stream.SendNext(Renk);
			stream.SendNext(player_isim);
			stream.SendNext(bitti);
			stream.SendNext(smile1);
			stream.SendNext(smile2);
			stream.SendNext(smile3);
			stream.SendNext(smile4);
			stream.SendNext(smile5);
			stream.SendNext(dil);
			stream.SendNext(isim);
		}
		else
		{
			eskipos = (Vector3)stream.ReceiveNext();
			eskirot = (Quaternion)stream.ReceiveNext();
			name = (String)stream.ReceiveNext();
			basla = (bool)stream.ReceiveNext();
			basla2 = (bool)stream.ReceiveNext();
			kazandim = (bool)stream.ReceiveNext();
			Araba = (int)stream.ReceiveNext();
			Renk = (int)stream.ReceiveNext();
			player_isim = (String)stream.ReceiveNext();
			bitti = (int)stream.ReceiveNext();
			smile1 = (int)stream.ReceiveNext();
			smile2 = (int)stream.ReceiveNext();
			smile3 = (int)stream.ReceiveNext();
			smile4 = (int)stream.ReceiveNext();
			smile5 = (int)stream.ReceiveNext();
			dil = (int)stream.ReceiveNext();
			isim = (String)stream.ReceiveNext();
		}
	}
    /// <summary>
    /// Runs on every instance, owned or remote. PlayerPrefs keys "basladi" and "emrecik" are shared
    /// per device, so each car's Start resets them to 0 for this race.
    /// </summary>
    void Start()
    {
         emrelik = true;
        PlayerPrefs.SetInt("basladi", 0);
        PlayerPrefs.SetInt("emrecik", 0);
        // isMine is a bool, so its ToString gives "True" or "False". This test is the same as
        // checking isMine.
        if (this.photonView.isMine.ToString() == "True")
        {
            if (this.transform.name == "Scirokko(Clone)")
            {
                Araba = 0;
            }
            if (this.transform.name == "amg(Clone)")
            {
                Araba = 1;
            }
            if (this.transform.name == "m3(Clone)")
            {
                Araba = 2;
            }
            if (this.transform.name == "skyline(Clone)")
            {
                Araba = 3;
            }
            if (this.transform.name == "m4(Clone)")
            {
                Araba = 4;
            }
            if (this.transform.name == "revolt(Clone)")
            {
                Araba = 5;
            }
            if (this.transform.name == "range(Clone)")
            {
                Araba = 6;
            }
        }
        // Outside mode 5 the component removes itself. Araba has already been set above, but
        // nothing else in this class runs.
        if (PlayerPrefs.GetInt("Oyun_modu") != 5)
        {
            Destroy(this.gameObject.GetComponent<positionAndRotation>());
            return;
        }
        // The two opposite checks always give each client exactly one label: master is Racer1 with
        // "Master" 1, and the other client is Racer2 with "Master" 2. FixedUpdate later branches
        // on "Master".
        if (PhotonNetwork.isMasterClient == true)
        {
            PlayerPrefs.SetString("name", "Racer1");
            Debug.Log("Master");
            PlayerPrefs.SetInt("Master", 1);
        }
        if (PhotonNetwork.isMasterClient != true)
        {
            PlayerPrefs.SetString("name", "Racer2");
            Debug.Log("Degil");
            PlayerPrefs.SetInt("Master", 2);
        }
        name = PlayerPrefs.GetString("name");
        PhotonNetwork.playerName = name;
        // Each side raises only its own start flag: the non-master raises basla and the master
        // raises basla2. FixedUpdate copies the other flag from the "Zenvotro" object, and the
        // countdown starts only once both are true on an owned car.
        if (PhotonNetwork.isMasterClient != true)
        {
            basla = true;
            if (GameOverKanvas == null)
            {
                GameOverKanvas = GameObject.FindGameObjectWithTag("gameOverCanvas").transform;
            }
            if (BenimAd == null)
            {
                BenimAd = GameObject.FindGameObjectWithTag("benimAdim").GetComponent<Text>();
            }
            if (SeninAd == null)
            {
                SeninAd = GameObject.FindGameObjectWithTag("RakipAd").GetComponent<Text>();
            }
            BenimAd.text = "Racer2";
            SeninAd.text = "Racer1";
        }
        if (PhotonNetwork.isMasterClient == true)
        {
            basla2 = true;
            if (GameOverKanvas == null)
            {
                GameOverKanvas = GameObject.FindGameObjectWithTag("gameOverCanvas").transform;
            }
            if (BenimAd == null)
            {
                BenimAd = GameObject.FindGameObjectWithTag("benimAdim").GetComponent<Text>();
            }
            if (SeninAd == null)
            {
                SeninAd = GameObject.FindGameObjectWithTag("RakipAd").GetComponent<Text>();
            }
            BenimAd.text = "Racer1";
            SeninAd.text = "Racer2";
        }
        // Without this seed, the first serialized pose would be the zero vector until FixedUpdate
        // overwrites it.
        eskipos = this.transform.position;
        eskirot = this.transform.rotation;
    }

    /// <summary>
    /// Marks the race as started, so a later disconnect pays nothing. After 10 s it hides the quick
    /// race panel and plays the starting animation once, then hands off to yarisiBaslat.
    /// </summary>
    IEnumerator baslat()
    {
        PlayerPrefs.SetInt("basladi", 1);
        yield return new WaitForSeconds(10f);
        QuickRace.gameObject.SetActive(false);
        // FixedUpdate starts baslat on every step while both flags are true, so several copies may
        // reach this point. once4 keeps the animation to a single play.
        if(once4 == true)
        {
            manken.GetChild(2).gameObject.SetActive(true);
            manken.GetComponent<Animation>().Play();
            once4 = false;
        }
        StartCoroutine(yarisiBaslat());
    }
    /// <summary>
    /// Sets "emrecik", which lets traffic spawn and the cars' physics run. Six seconds later, the
    /// finish line is allowed to spawn and driving is enabled. That puts the start about 16 s after
    /// baslat begins.
    /// </summary>
    IEnumerator yarisiBaslat()
    {
        PlayerPrefs.SetInt("emrecik",1);
        yield return new WaitForSeconds(6f);
        finishs = true;
        this.transform.GetComponent<RCC_CarControllerV3>().canControl = true;
        StartCoroutine(kamerasaniye());

    }
    /// <summary>
    /// Clears emrelik 1.7 s after control is enabled, which is about 17.7 s after baslat begins.
    /// </summary>
    IEnumerator kamerasaniye()
    {
        yield return new WaitForSeconds(1.7f);
        emrelik = false;
    }
    /// <summary>
    /// Clears all five smile flags together. So any bekle started by one match resets every flag 5
    /// s later, not only the one that started it.
    /// </summary>
    IEnumerator bekle()
    {
        yield return new WaitForSeconds(5f);
        smile1 = 0;
        smile2 = 0;
        smile3 = 0;
        smile4 = 0;
        smile5 = 0;
    }
    /// <summary>
    /// Runs on both owned and remote copies. It looks scene objects up by tag when missing, turns
    /// secim1 names into synced smile flags, and spawns traffic and the finish. It then handles the
    /// end screens and fixes player_isim and the body materials.
    /// </summary>
    void LateUpdate()
    {
        
        // When yarisiBaslat sets "emrecik", this requests traffic once. Clearing TrafikArabalari
        // lets the spawn check below see null, even if a reference was assigned in the Inspector.
        if(PlayerPrefs.GetInt("emrecik") == 1 && once5 == true)
        {
            trafiks = true;
            TrafikArabalari = null;
            once5 = false;
        }
        if (bayraklar == null)
        {
            bayraklar = GameObject.FindGameObjectWithTag("bayraklar").transform;
        }
        if (bayraklar1 == null)
        {
            bayraklar1 = GameObject.FindGameObjectWithTag("bayraklar1").transform;
        }
        // Each smiley image starts hidden when first found. After that, only FixedUpdate on the
        // remote copy turns them on or off.
        if (smiley1 == null)
        {
            smiley1 = GameObject.FindGameObjectWithTag("smiley1").transform;
            smiley1.GetComponent<Image>().enabled = false;
        }
        if (smiley2 == null)
        {
            smiley2 = GameObject.FindGameObjectWithTag("smiley2").transform;
            smiley2.GetComponent<Image>().enabled = false;
        }
        if (smiley3 == null)
        {
            smiley3 = GameObject.FindGameObjectWithTag("smiley3").transform;
            smiley3.GetComponent<Image>().enabled = false;
        }
        if (smiley4 == null)
        {
            smiley4 = GameObject.FindGameObjectWithTag("smiley4").transform;
            smiley4.GetComponent<Image>().enabled = false;
        }
        if (smiley5 == null)
        {
            smiley5 = GameObject.FindGameObjectWithTag("smiley5").transform;
            smiley5.GetComponent<Image>().enabled = false;
        }
        if (secim1 == null)
        {
            secim1 = GameObject.FindGameObjectWithTag("secim1").transform;
        }
        // Each child of secim1 is checked by index against the names "1" to "5". A match sets that
        // smile flag and starts bekle, and this repeats every frame while the name still matches.
        if (secim1.GetChild(0).name == "1")
        {
            smile1 = 1;
			StartCoroutine(bekle());
        }
        if (secim1.GetChild(1).name == "2")
        {
            smile2 = 1;
			StartCoroutine(bekle());
        }
        if (secim1.GetChild(2).name == "3")
        {
            smile3 = 1;
			StartCoroutine(bekle());
        }
        if (secim1.GetChild(3).name == "4")
        {
            smile4 = 1;
			StartCoroutine(bekle());
        }
        if (secim1.GetChild(4).name == "5")
        {
            smile5 = 1;
			StartCoroutine(bekle());
        }
        // Spawns the traffic prefab once at (5, 0, 64.21). once2 stops a second spawn even if the
        // instance is destroyed later.
        if (TrafikArabalari == null && trafiks == true && once2 == true)
        {
            TrafikArabalari = (GameObject)Instantiate(araclar, new Vector3(5, 0, 64.21f), Quaternion.identity);
            TrafikArabalari.SetActive(true);
            once2 = false;
            trafiks = false;
        }
        // finishs is raised by yarisiBaslat, so the finish at z 928.61 appears only about 16 s
        // after baslat. Until then finish_pref is null, and neither end screen can trigger on the
        // owner's side.
        if (finish_pref == null && finishs == true){
            finish_pref = (GameObject)Instantiate(finish, new Vector3(0, 0, 928.61f), Quaternion.identity);
            finish_pref.SetActive(true);
            finishs = false;
        }
        if (Bitcanvas == null)
        {
            Bitcanvas = GameObject.FindGameObjectWithTag("kazandin").transform;
        }
        if (earned == null)
        {
            earned = GameObject.FindGameObjectWithTag("earned").transform;
        }
        if (manken == null)
        {
            manken = GameObject.FindGameObjectWithTag("manken").transform;
        }
        // The owner's branch: show the local flag and detect this client's win.
        if (this.photonView.isMine.ToString() == "True")
        {
			
			if(Application.systemLanguage.ToString() == "English")
			{
				dil = 0;
			}
			else if(Application.systemLanguage.ToString() == "Portuguese")
			{
				dil = 1;
			}
			else if(Application.systemLanguage.ToString() == "German")
			{
				dil = 2;
			}
			else if(Application.systemLanguage.ToString() == "Italian")
			{
				dil = 3;
			}
			else if(Application.systemLanguage.ToString() == "French")
			{
				dil = 4;
			}
			else if(Application.systemLanguage.ToString() == "Russian")
			{
				dil = 5;
			}
			else if(Application.systemLanguage.ToString() == "ChineseSimplified")
			{
				dil = 6;
			}
			else if(Application.systemLanguage.ToString() == "Spanish")
			{
				dil = 7;
			}
			else if(Application.systemLanguage.ToString() == "Turkish")
			{
				dil = 8;
			}
			else
			{
				dil = 0;
			}
		
				
				// Only the child at index dil is switched on, and none are switched off. bayraklar
				// therefore needs at least dil + 1 children; for Turkish (8) that means nine.
				for(int i = 0;i<9;i++)
				{
					if(dil == i)
					{
						bayraklar.GetChild(i).gameObject.SetActive(true);
					}
				}
				
			
			
            // Reached only once the finish exists, so a pause or disconnect that sets bit earlier
            // does not trigger a win here.
            if (finish_pref != null)
            {
				if(bit == true)
				{
					bitti = 1;
				}
            // Finishing is judged only along z. For example, a car at z 930 has passed a finish at
            // 928.61.
            if (this.transform.position.z >= finish_pref.transform.position.z)
            {
                bitti = 1;
            }
            // Because bitti is synced, setting it here also makes the opponent's client run its
            // lose branch for this car's remote copy.
            if(bitti == 1 && oncex == true)
            {
                Bitcanvas.gameObject.GetComponent<Image>().enabled = true;
                Bitcanvas.transform.GetChild(0).transform.GetComponent<Text>().enabled = true;
                Bitcanvas.transform.GetChild(0).transform.GetComponent<Text>().text = "YOU WİN";
                earned.parent.GetComponent<Image>().enabled = true;
                earned.parent.GetChild(1).gameObject.SetActive(true);
                earned.GetComponent<Text>().enabled = true;
                earned.GetChild(0).GetComponent<Text>().enabled = true;
					// These are separate checks, so the shown amount is the last matching one
					// while Currency receives the sum. For example, quickrace 1 with tournemen 3
					// adds 22000 and shows "20000".
					if(PlayerPrefs.GetInt("quickrace") == 1 )
					{
						PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 2000 );
						earned.GetChild(0).GetComponent<Text>().text = "2000";
					}
					if(PlayerPrefs.GetInt("tournemen") == 1 )
					{
						PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 4000 );
						earned.GetChild(0).GetComponent<Text>().text = "4000";
					}
					if(PlayerPrefs.GetInt("tournemen") == 2 )
					{
						PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 10000 );
						earned.GetChild(0).GetComponent<Text>().text = "10000";
					}
					if(PlayerPrefs.GetInt("tournemen") == 3 )
					{
						PlayerPrefs.SetInt("Currency",PlayerPrefs.GetInt("Currency") + 20000 );
						earned.GetChild(0).GetComponent<Text>().text = "20000";
					}
                earned.GetChild(1).GetComponent<Image>().enabled = true;
                earned.transform.GetComponent<Text>().text = "EARNED";
					
				// gecis_reklam is skipped when PlayerPrefs "Reklam" is 1.
				if(PlayerPrefs.GetInt("Reklam") != 1)
				{
					HR_GameplayHandlerr.GetComponent<heyzap_menu>().gecis_reklam();
				}
					
                HR_GameplayHandlerr.gameObject.SetActive(false);
                car_camera.gameObject.SetActive(false);
                Camera.main.GetComponent<RCCCarCamera>().enabled = false;
                    // With timeScale 0, Unity stops calling FixedUpdate and WaitForSeconds stops
                    // counting, so the race is frozen while LateUpdate keeps running.
                    Time.timeScale = 0;
                    oncex = false;
            }
            }
        }
        else {
            
            // Shows the opponent's language flag from the synced dil on the bayraklar1 row.
            for(int i = 0;i<9;i++)
				{
					if(dil == i)
					{
						bayraklar1.GetChild(i).gameObject.SetActive(true);
					}
				}
            // This branch runs on the remote copy, so the bitti checked here is the opponent's
            // synced value. oncex limits the lose screen and its interstitial to one run.
            if (bitti == 1 && oncex == true)
            {
                Bitcanvas.gameObject.GetComponent<Image>().enabled = true;
                Bitcanvas.transform.GetChild(0).transform.GetComponent<Text>().enabled = true;
                Bitcanvas.transform.GetChild(0).transform.GetComponent<Text>().text = "YOU LOSE";
                earned.parent.GetComponent<Image>().enabled = true;
                earned.parent.GetChild(1).gameObject.SetActive(true);
                earned.GetComponent<Text>().enabled = true;
                earned.GetChild(0).GetComponent<Text>().enabled = true;
                earned.GetChild(1).GetComponent<Image>().enabled = true;
                earned.transform.GetComponent<Text>().text = "LOST";
				if(PlayerPrefs.GetInt("Reklam") != 1)
				{
					HR_GameplayHandlerr.GetComponent<heyzap_menu>().gecis_reklam();
				}
                HR_GameplayHandlerr.gameObject.SetActive(false);
                car_camera.gameObject.SetActive(false);
                Camera.main.GetComponent<RCCCarCamera>().enabled = false;
                Time.timeScale = 0;
                oncex = false;
            }
        }
        // These strings take the form GameObject.ToString gives for a clone, name then "
        // (UnityEngine.GameObject)". The same string picks the material set below and keys the
        // owner's Renk pref.
        if(Araba == 0){
            player_isim = "Scirokko(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 1){
            player_isim = "amg(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 2){
            player_isim = "m3(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 3){
            player_isim = "skyline(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 4){
            player_isim = "m4(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 5){
            player_isim = "revolt(Clone) (UnityEngine.GameObject)";
        }
        if(Araba == 6){
            player_isim = "range(Clone) (UnityEngine.GameObject)";
        }
        // On the remote copy, apply the opponent's chosen body materials every frame from the
        // synced player_isim and Renk.
        if (this.photonView.isMine.ToString() == "False")
        {
            for(int i = 0; i<6; i++)
            {
                if(player_isim == "Scirokko(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = Scirocco_garaj_siyah;
                    }
                }
                if(player_isim == "amg(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = amg_garaj_siyah;
                    }
                }
                if(player_isim == "m3(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m3_garaj_siyah;
                    }
                }
                if(player_isim == "skyline(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = skyline_garaj_siyah;
                    }
                }
                if(player_isim == "m4(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = m4_garaj_siyah;
                    }
                }
                if(player_isim == "revolt(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = revolt_garaj_siyah;
                    }
                }
                if(player_isim == "range(Clone) (UnityEngine.GameObject)")
                {
                    if(Renk == 0)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_beyaz;
                    }
                    if(Renk == 1)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_gri;
                    }
                    if(Renk == 2)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_mavi;
                    }
                    if(Renk == 3)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_kirmizi;
                    }
                    if(Renk == 4)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_sari;
                    }
                    if(Renk == 5)
                    {
                        this.transform.GetComponent<HR_ModApplier>().bodyRenderer.GetComponent<MeshRenderer>().materials = range_garaj_siyah;
                    }
                }
            }
        }
        else
        {
            // The owner reads its chosen Renk from PlayerPrefs key "Renk_arac_" + player_isim.
            // Because player_isim is set just above from Araba, Araba must be valid before this
            // read.
            Renk = PlayerPrefs.GetInt("Renk_arac_" + player_isim);
        }
    }
    /// <summary>
    /// Looks up shared scene objects and copies start flags. On the owned car it starts the race,
    /// releases physics and records the pose to send; on the remote copy it shows smileys, strips
    /// physics and eases toward the received pose.
    /// </summary>
    void FixedUpdate()
    {
        // A failed lookup throws here, for example when a Find returns null and .transform is
        // read. The empty catch then skips the rest of this block for this step, and it is retried
        // next step.
        try
        {
            if (HR_GameplayHandlerr == null)
            {
                HR_GameplayHandlerr = GameObject.FindGameObjectWithTag("GamePlayHandler").transform;
            }
            if (car_camera == null)
            {
                car_camera = GameObject.Find("HR_CarCamera").transform;
            }
            if (MasterAraba == null)
            {
                MasterAraba = GameObject.Find("Zenvotro").transform;
            }
            else
            {
                // Reads kazandim from the "Zenvotro" object's copy of this component and, when it
                // is true, activates child 8 of GameOverKanvas child 1.
                if (MasterAraba.GetComponent<positionAndRotation>().kazandim == true)
                {
                    GameOverKanvas.GetChild(1).GetChild(8).gameObject.SetActive(true);
                }
            }
            // Copies each start flag from the "Zenvotro" object the first time it is seen true
            // there, so this car ends up with both flags even though its own Start set only one.
            if (once == true && MasterAraba.GetComponent<positionAndRotation>().basla == true)
            {
                basla = true;
                once = false;
            }
            if (once3 == true && MasterAraba.GetComponent<positionAndRotation>().basla2 == true)
            {
                basla2 = true;
                once3 = false;
            }
        }
        catch (Exception e)
        {

        }
        // There is no guard here, so baslat starts again on every physics step while both flags
        // are true on the owned car.
        if (basla == true && basla2 == true && this.photonView.isMine == true)
        {
                StartCoroutine(baslat());
        }
        if (this.photonView.isMine)
        { 
            // "Master" was written in Start: 1 for the master client and 2 for the other.
            if (PlayerPrefs.GetInt("Master") == 1)
            {
                if(deg == true)
                {
                // The master's car is placed at (-1.2, 0.7, 0), facing forward, on the first step
                // only.
                this.transform.position = new Vector3(-1.2f,0.7f,0f);
                this.transform.rotation = Quaternion.identity;
                   deg = false; 
                }
                    // Physics is held until yarisiBaslat sets "emrecik". The master also sets
                    // engineRunning; the other client only releases the Rigidbody.
                    if (PlayerPrefs.GetInt("emrecik") == 1)
                    {
                      this.transform.GetComponent<Rigidbody>().isKinematic = false;
                        this.transform.GetComponent<RCC_CarControllerV3>().engineRunning = true;
                    }
                // Recorded after any move this step, so the stream carries the car's current pose.
                eskipos = this.transform.position;
                eskirot = this.transform.rotation;
            }
            else if (PlayerPrefs.GetInt("Master") == 2)
            {
                if (PlayerPrefs.GetInt("emrecik") == 1)
                {
                    this.transform.GetComponent<Rigidbody>().isKinematic = false;
                }
                eskipos = this.transform.position;
                eskirot = this.transform.rotation;
            }
        }
        else if (PlayerPrefs.GetInt("Oyun_modu") == 5)
        {
            // The remote copy in mode 5 shows each smiley from the opponent's synced flag. Values
            // other than 0 or 1 leave the image as it is.
            if (smile1 == 1)
            {
                smiley1.GetComponent<Image>().enabled = true;
            }
            else if (smile1 == 0)
            {
                smiley1.GetComponent<Image>().enabled = false;
            }
            if (smile2 == 1)
            {
                smiley2.GetComponent<Image>().enabled = true;
            }
            else if (smile2 == 0)
            {
                smiley2.GetComponent<Image>().enabled = false;
            }
            if (smile3 == 1)
            {
                smiley3.GetComponent<Image>().enabled = true;
            }
            else if (smile3 == 0)
            {
                smiley3.GetComponent<Image>().enabled = false;
            }
            if (smile4 == 1)
            {
                smiley4.GetComponent<Image>().enabled = true;
            }
            else if (smile4 == 0)
            {
                smiley4.GetComponent<Image>().enabled = false;
            }
            if (smile5 == 1)
            {
                smiley5.GetComponent<Image>().enabled = true;
            }
            else if (smile5 == 0)
            {
                smiley5.GetComponent<Image>().enabled = false;
            }
            if (PlayerPrefs.GetInt("emrecik") == 1)
            {
            }
            // On the first step, the remote copy drops its local physics and control so that only
            // the synced pose moves it. The chassis joint child is kept, but its position is
            // frozen.
            if (once1 == true)
            {
                if (PlayerPrefs.GetInt("Oyun_modu") == 5)
                {
                    Destroy(this.gameObject.GetComponent<HR_PlayerHandler>());
                    this.gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
                    Destroy(this.gameObject.GetComponent<Rigidbody>());
                    sase = this.transform.FindChild("Chassis Joint(Clone)").GetComponent<ConfigurableJoint>();
                    Destroy(sase);
                    sase_obje = this.transform.FindChild("Chassis Joint(Clone)").gameObject;
                    sase_obje.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                }
                once1 = false;
            }
            // Moves a fraction 4 × deltaTime of the remaining gap each step. For example, a 0.02 s
            // step gives 0.08, so a 10 m gap shrinks by 0.8 m on that step.
            this.transform.position = Vector3.Lerp(this.transform.position, eskipos, 4f * Time.deltaTime);
            this.transform.rotation = Quaternion.Lerp(this.transform.rotation, eskirot, 4f * Time.deltaTime);
        }
        // QuickRace is looked up separately so that a failure in the first block does not stop it.
        // baslat hides it 10 s after it starts.
        try
        {
            if (QuickRace == null)
            {
                QuickRace = GameObject.FindWithTag("quickRace").transform;
            }
        }
        catch(Exception e)
        {

        }
    }
}
