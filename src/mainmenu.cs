/*
 * Runs a Unity main menu scene, with PlayerPrefs as the state shared between its callbacks and
 * across scene loads. Start resets per-run keys, handles first-launch keys, picks a quality level,
 * marks unlocked map entries and sets toggle objects from stored settings, then starts two timed
 * coroutines. Update runs every frame to keep the paired on/off objects, the sound and music bars
 * and the on-screen control layout in step with PlayerPrefs. It also applies the back-navigation
 * steps that geri queues through the once4, once5 and once6 flags. The public methods are UI
 * callbacks that write PlayerPrefs and show or hide panels; ileri and geri branch on the ekran
 * field of the HR_MainMenuHandler on Handler, and ileri ends in that handler's SelectScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class mainmenu : MonoBehaviour {

	public Transform color_geri_panel;
	public Transform upgrade_geri_panel;
	public Transform rims_geri_panel;
	public Transform garage_panel;
	public Transform garage_alt_panel;
	public Transform my_map_panel;
	public Transform my_map_panel2;
	public Transform my_map_alt_panel;
	public Transform select_panel;
	public Transform game_setup_panel;
	public Transform ileri_panel;
	public Transform renk_panel;
	public GameObject Handler;
	public GameObject sound;
	public GameObject music;
	public GameObject[] map;
	public GameObject[] map2;
	/// <summary>
	/// Index of the highest unlocked map entry; Start derives it from the Lock pref and uses it to
	/// highlight that entry in both map and map2.
	/// </summary>
	int seviye;
	/// <summary>
	/// While true, the first Update in which my_map_panel2 is active scrolls the map list and
	/// clears this flag. The flag is public, so setting it back to true from outside makes the
	/// scroll happen again.
	/// </summary>
	public bool care = true;
	/// <summary>
	/// Read and flipped by garajjj: when true, the next call shows garajj_; when false, it hides
	/// it.
	/// </summary>
	public bool garaj =true;
	bool oncee = true;
	public GameObject[] traffic;
	public GameObject[] time;
	public GameObject[] weather;
	public GameObject[] acceleration;
	public GameObject[] yon;
	public GameObject[] gas;
	public GameObject gas_kucuk;
	public GameObject brake_kucuk;
	public GameObject left_kucuk;
	public GameObject right_kucuk;
	public GameObject brake_eski;
	public GameObject gas_eski;
	public GameObject options2;
	public GameObject scrool_view;
	public GameObject hb;
	int hediye;
	int hediye_Araba;
	public GameObject hediye_panel;
	public GameObject hediye_panel_araba;
	public GameObject para_kazanildi;
	public Transform ses_bar;
	public Transform music_bar;
	public GameObject youtube;
	public GameObject timee;
	public GameObject multi_panel;
	/// <summary>
	/// Queued back-navigation steps. geri only sets once4, once5 or once6; the next Update applies
	/// the matching panel change for each flag that is set and then clears it.
	/// </summary>
	bool once3 = false;
	bool once4 = false;
	bool once5 = false;
	bool once6 = false;
	public Transform room;
	bool reklam_okey;
	public GameObject[] traffic_kapali;
	public GameObject[] time_kapali;
	public GameObject[] weather_kapali;
	public GameObject[] extra;
	public GameObject[] extra_kapali;
	public GameObject polis_kapali;
	public GameObject yarisci_kapali;
	public GameObject[] road;
	public GameObject[] road_kapali;
	public GameObject kar_kapatma;
	public GameObject[] acceleration_kapali;
	public GameObject[] yon_kapali;
	public GameObject[] gas_kapali;
	public GameObject sound_kapali;
	public GameObject music_kapali;

	public GameObject sensivity_bar;
	public GameObject sensivity_bar_real;
	public GameObject options;
	public GameObject garajj_;
	void Start () {
		oncee = true;
		// A onceacce value of 1 resets acce to 0 and moves onceacce to 4, so this reset happens
		// only on that one load.
		if (PlayerPrefs.GetInt("onceacce") == 1) {
			PlayerPrefs.SetInt ("acce", 0);
			PlayerPrefs.SetInt ("onceacce", 4);
		}
		hb.SetActive (false);
		// These keys are overwritten on every menu load, so per-run values such as Score, Weather,
		// Time and Yol_tur start from these defaults whether or not they were changed before.
		PlayerPrefs.SetInt ("Position", 0);
		PlayerPrefs.SetInt ("deger", 0);
		PlayerPrefs.SetInt ("Score", 0);
		PlayerPrefs.SetInt ("Top_camera",1);
		PlayerPrefs.SetInt ("Yogunluk", 0);
		PlayerPrefs.SetInt ("polismodu", 0);
		PlayerPrefs.SetInt ("Weather", 0);
		PlayerPrefs.SetInt ("Time", 0);
		PlayerPrefs.SetInt ("Yol_tur", 0);
		PlayerPrefs.SetInt ("Puan", 0);
		PlayerPrefs.SetInt ("Combo_say", 0);
		PlayerPrefs.SetInt ("Puan_say", 0);
		PlayerPrefs.SetInt ("poliscik",0);
		PlayerPrefs.SetInt ("olsuncuk",1);
		PlayerPrefs.SetInt ("yariscik",0);

		// Giris_yapildi is 0 both on a fresh install and after reset_my_profile's DeleteAll, so
		// these defaults are written once per profile and then skipped.
		if (PlayerPrefs.GetInt ("Giris_yapildi") == 0) {
			PlayerPrefs.SetInt ("Lock", 1);
			PlayerPrefs.SetInt ("Sensivity", 300);
			PlayerPrefs.SetInt ("Giris_yapildi", 1);
			PlayerPrefs.SetInt("ControllerType",1);
		}
		PlayerPrefs.SetInt ("Combo", 0);

		// kalite 0, 1 and 2 map to quality levels 1, 3 and 5. Any other value leaves the current
		// quality level unchanged.
		if (PlayerPrefs.GetInt ("kalite") == 0) {
			QualitySettings.SetQualityLevel (1);

		}
		if (PlayerPrefs.GetInt ("kalite") == 1) {
			
			QualitySettings.SetQualityLevel (3);

		
		}
		if (PlayerPrefs.GetInt ("kalite") == 2) {

			
			QualitySettings.SetQualityLevel (5);

		}

		// Both loops index map and map2 from 0 to 14, so each array needs at least 15 entries.
		for (int a = 0; a < 15; a++) {
			map[a].GetComponent<Image>().enabled=false;
			map2 [a].GetComponent<Image> ().enabled = false;
		}

		// seviye ends as the highest a with Lock > a, which is Lock-1 kept within 0..14. For
		// example, Lock=3 unlocks entries 0, 1 and 2 and leaves seviye=2. Lock 0 or less keeps
		// seviye at 0, and Lock above 15 gives 14.
		for (int a = 0; a <15; a++) {
			if (PlayerPrefs.GetInt("Lock") > a) {
				map [a].transform.GetChild (2).gameObject.SetActive (false);
				map [a].transform.GetChild (1).gameObject.SetActive (false);

				map2 [a].transform.GetChild (2).gameObject.SetActive (false);
				map2 [a].transform.GetChild (1).gameObject.SetActive (false);
				seviye = a;
			}
				
		}

		// Re-shows child 1 on the latest unlocked entry, which the loop above just hid, and turns
		// on its Image as the highlight.
		map[seviye].transform.GetChild (1).gameObject.SetActive (true); 
		map[seviye].GetComponent<Image>().enabled=true;

		map2 [seviye].transform.GetChild (1).gameObject.SetActive (true);
		map2 [seviye].GetComponent<Image> ().enabled = true;

		// acce 0 shows acceleration[0] and acce 1 shows acceleration[1]. Any other value changes
		// neither, and the same holds for yon and gas below.
		if (PlayerPrefs.GetInt ("acce") == 0) {
			acceleration [0].SetActive (true);
			acceleration [1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("acce") == 1) {
			acceleration [0].SetActive (false);
			acceleration [1].SetActive (true);
		}

		// sound and music use 0 for on (object active) and 1 for off; sound_ and music_ write them
		// the same way.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			sound.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("sound") == 1) {
			sound.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("music") == 0) {
			music.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("music") == 1) {
			music.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("yon") == 0) {
			yon [0].SetActive (true);
			yon [1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("yon") == 1) {
			yon [1].SetActive (true);
			yon [0].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("gas") == 0) {
			gas [0].SetActive (true);
			gas [1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("gas") == 1) {
			gas [0].SetActive (false);
			gas [1].SetActive (true);
		}

		// The stored Sensivity value is used directly as the bar width in pixels, which matches
		// the 0..300 range that sensivity() writes.
		sensivity_bar_real.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (PlayerPrefs.GetInt ("Sensivity"), 32);
		// ilk moves through 0 to 3 across loads. Load one (ilk 0) sets Oyun_modu 6, calls
		// SelectScene(2) and sets ilk to 1. Load two runs this block and then the ilk==2 block
		// below in the same call, because that check comes after, leaving ilk at 3. From then on,
		// none of the three blocks run.
		if (PlayerPrefs.GetInt ("ilk") == 1) {

			PlayerPrefs.SetInt ("Oyun_modu", 0);
			PlayerPrefs.SetInt ("ilk", 2);
		}

		if (PlayerPrefs.GetInt ("ilk") == 0) {


			PlayerPrefs.SetInt ("Oyun_modu", 6);

			Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (2);
			PlayerPrefs.SetInt ("ilk", 1);

		}


		if (PlayerPrefs.GetInt ("ilk") == 2) {
			para_kazanildi.SetActive (true);
			// Writes a fixed value over Currency, replacing any balance, while para_kazanildi is
			// shown; get_it hides that panel.
			PlayerPrefs.SetInt ("Currency", 867725562);

			PlayerPrefs.SetInt ("ilk", 3);
		}


		// The integer Random.Range excludes its maximum, so the first panel appears after 40 to 99
		// seconds and the second after 30 to 69 seconds.
		hediye = Random.Range (40, 100);
		StartCoroutine (hediye_pan (hediye));

		hediye_Araba = Random.Range (30, 70);
		StartCoroutine (hediye_pan_araba (hediye_Araba));
	}

	IEnumerator hediye_pan(int a)
	{
		
		yield return new WaitForSeconds (a);

		hediye_panel.SetActive (true);

		// Currency rises by 2000 when the panel is shown, not when it is closed, so closing with
		// hediye_panel_kapat changes nothing further.
		PlayerPrefs.SetInt ("Currency", PlayerPrefs.GetInt ("Currency") + 2000);
	}

	IEnumerator hediye_pan_araba(int a)
	{

		yield return new WaitForSeconds (a);

		// The panel is skipped if the key m4(Clone)Owned holds 1. hediye_panel_araba_ac shows it
		// without this check.
		if (PlayerPrefs.GetInt ("m4(Clone)Owned") != 1) {
			hediye_panel_araba.SetActive (true);
		}
	}

	public void hediye_panel_araba_ac()
	{
		
		
			hediye_panel_araba.SetActive (true);


	}

	public void hediye_panel_kapat()
	{
		hediye_panel.SetActive (false);
	}

	public void hediye_panel_araba_kapat()
	{
		hediye_panel_araba.SetActive (false);
	}

	public void get_it()
	{
		para_kazanildi.SetActive (false);
	}


	void Update () {

		if (my_map_panel2.gameObject.activeSelf && care) {
			// The x offset moves 460 units per unlocked level beyond the first. Lock=1 gives 2766,
			// and Lock=3 gives 2766-2*460 = 1846.
			scrool_view.GetComponent<RectTransform>().anchoredPosition=new Vector2((2766-(PlayerPrefs.GetInt("Lock")-1)*460),382);
			care = false;
		}

		// Applied one frame after geri found a multiplayer screen with neither child 1 nor room
		// active: it hides multi_panel and moves ekran back to 3.
		if (once4) {

			Handler.GetComponent<HR_MainMenuHandler> ().select_alt_bos.SetActive (true);
			Handler.GetComponent<HR_MainMenuHandler> ().ekran = 3;
		
			multi_panel.gameObject.SetActive (false);

			once4 = false;
		}

		// Applied after geri found child 1 of multi_panel active: it hides that child, keeps
		// multi_panel shown and stays on ekran 5.
		if (once5) {
			
			multi_panel.transform.GetChild (1).transform.gameObject.SetActive (false);

			Handler.GetComponent<HR_MainMenuHandler> ().select_alt_bos.gameObject.SetActive (true);
			multi_panel.gameObject.SetActive (true);
			Handler.GetComponent<HR_MainMenuHandler> ().ekran = 5;

			once5 = false;

		
		}

		// Applied after geri found room active: it hides room, shows multi_panel and stays on
		// ekran 5.
		if (once6) {
		
			room.gameObject.SetActive (false);
			multi_panel.gameObject.SetActive (true);

			Handler.GetComponent<HR_MainMenuHandler> ().select_alt_bos.gameObject.SetActive (true);
			Handler.GetComponent<HR_MainMenuHandler> ().ekran = 5;

			once6 = false;


		}

		if (garage_panel.gameObject.activeSelf) {
			youtube.SetActive (false);
			timee.SetActive (false);
		} else {
			youtube.SetActive (true);
			timee.SetActive (true);
		}



		// Each *_kapali object is kept as the opposite of its paired object on every frame, so a
		// change made anywhere to sound, music, yon, gas or acceleration shows up here within one
		// frame.
		if (music.activeSelf) {
			music_kapali.SetActive (false);
		}else {
			music_kapali.SetActive (true);
		}
		if (sound.activeSelf) {
			sound_kapali.SetActive (false);
		}else {
			sound_kapali.SetActive (true);
		}



		if (yon [0].activeSelf) {
			yon_kapali [0].SetActive (false);
			yon_kapali [1].SetActive (true);
		} else {
			yon_kapali [1].SetActive (false);
			yon_kapali [0].SetActive (true);
		}
		if (gas [0].activeSelf) {
			gas_kapali [0].SetActive (false);
			gas_kapali [1].SetActive (true);
		} else {
			gas_kapali [1].SetActive (false);
			gas_kapali [0].SetActive (true);
		}
		if (acceleration [0].activeSelf) {
			acceleration_kapali [0].SetActive (false);
			acceleration_kapali [1].SetActive (true);
		} else {
			acceleration_kapali [0].SetActive (true);
			acceleration_kapali [1].SetActive (false);
		}


		// Eases each bar's width toward 200 when on or 0 when off. The step is a fraction of about
		// 5*deltaTime per frame; at 60 fps that is about 0.083, so a bar at 0 reaches about 16.7
		// in the first frame.
		if (PlayerPrefs.GetInt ("sound") == 0) {

			float sound_deger = Mathf.Lerp (ses_bar.GetComponent<RectTransform> ().sizeDelta.x, 200, 5 * Time.deltaTime);
			ses_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sound_deger, 32);

		} else {

			float sound_deger2 = Mathf.Lerp (ses_bar.GetComponent<RectTransform> ().sizeDelta.x, 0, 5 * Time.deltaTime);
			ses_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sound_deger2, 32);
		}
		if (PlayerPrefs.GetInt ("music") == 0) {

			float sound_deger = Mathf.Lerp (music_bar.GetComponent<RectTransform> ().sizeDelta.x, 200, 5 * Time.deltaTime);
			music_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sound_deger, 32);

		} else {

			float sound_deger2 = Mathf.Lerp (music_bar.GetComponent<RectTransform> ().sizeDelta.x, 0, 5 * Time.deltaTime);
			music_bar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sound_deger2, 32);
		}

		// Places brake_kucuk and gas_kucuk from acce and yon. With acce 0 the left and right
		// buttons are hidden and brake takes left_kucuk's spot; with acce 1 they are shown and the
		// old brake and gas spots are used. yon 1 swaps brake and gas in both cases. Values
		// outside 0 and 1 leave the positions unchanged.
		if (PlayerPrefs.GetInt("acce")==0 && PlayerPrefs.GetInt("yon")==0) {
			
			left_kucuk.SetActive (false);
			right_kucuk.SetActive (false);
			brake_kucuk.GetComponent<RectTransform>().position=left_kucuk.GetComponent<RectTransform> ().position;
			gas_kucuk.GetComponent<RectTransform>().position=gas_eski.GetComponent<RectTransform> ().position;
		} else if (PlayerPrefs.GetInt("acce")==0 && PlayerPrefs.GetInt("yon")==1) {

			left_kucuk.SetActive (false);
			right_kucuk.SetActive (false);
			brake_kucuk.GetComponent<RectTransform>().position=gas_eski.GetComponent<RectTransform> ().position;
			gas_kucuk.GetComponent<RectTransform>().position=left_kucuk.GetComponent<RectTransform> ().position;
		} else if (PlayerPrefs.GetInt("acce")==1 && PlayerPrefs.GetInt("yon")==0) {

			left_kucuk.SetActive (true);
			right_kucuk.SetActive (true);
			brake_kucuk.GetComponent<RectTransform>().position=brake_eski.GetComponent<RectTransform> ().position;
			gas_kucuk.GetComponent<RectTransform>().position=gas_eski.GetComponent<RectTransform> ().position;
		}else if (PlayerPrefs.GetInt("acce")==1 && PlayerPrefs.GetInt("yon")==1) {

			left_kucuk.SetActive (true);
			right_kucuk.SetActive (true);
			brake_kucuk.GetComponent<RectTransform>().position=gas_eski.GetComponent<RectTransform> ().position;
			gas_kucuk.GetComponent<RectTransform>().position=brake_eski.GetComponent<RectTransform> ().position;
		}

		// gas 0 shows gas_kucuk and any other value hides it.
		if (PlayerPrefs.GetInt ("gas") == 0) {
			gas_kucuk.SetActive (true);
		} else {
			gas_kucuk.SetActive (false);
		}
	}
		
	public void color_geri () {
		color_geri_panel.gameObject.SetActive(false);
	}

	public void upgrade_geri () {
		if (upgrade_geri_panel.gameObject.activeSelf) {
			upgrade_geri_panel.gameObject.SetActive (false);
		}
	}

	public void rims_geri () {
		if (color_geri_panel.gameObject.activeSelf) {
			color_geri_panel.gameObject.SetActive (false);
		}

	}

	public void reset_my_profile () {
		// Clears every PlayerPrefs key and then loads scene 0, so the next Start runs the
		// first-launch branches again with Giris_yapildi and ilk both at 0.
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Steps back one screen based on ekran, which is read again before each check. Screens 2 and 4
	/// move ekran to 3; screen 5 only queues a flag for Update to act on.
	/// </summary>
	public void geri () {
		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 1) {
			garage_panel.gameObject.SetActive(false);
			garage_alt_panel.gameObject.SetActive(false);
		}
		// The else-if matters here: after screen 2 sets ekran to 3, the screen 3 branch does not
		// also run in this same call.
		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 2) {
			my_map_panel.gameObject.SetActive(false);
			my_map_panel2.gameObject.SetActive(false);
			Handler.GetComponent<HR_MainMenuHandler>().ekran = 3;
		} else if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 3) {
			select_panel.gameObject.SetActive(false);
			garage_alt_panel.gameObject.SetActive(false);
			my_map_alt_panel.gameObject.SetActive(false);
			multi_panel.gameObject.SetActive(false);
		} 
		// Opening my_map_alt_panel again here undoes the hide done by the screen 3 branch.
		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 4) {
			game_setup_panel.gameObject.SetActive(false);
			my_map_alt_panel.gameObject.SetActive(true);
			Handler.GetComponent<HR_MainMenuHandler>().ekran = 3;
		} 
		// More than one flag can be set in one call, for example when child 1 and room are both
		// active; Update then runs both steps, once5 first.
		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 5) {

			if (multi_panel.transform.GetChild (1).transform.gameObject.activeSelf == true) {

				once5 = true;

			}

			if (room.gameObject.activeSelf) {
				once6 = true;
			}


			// Only when multi_panel is shown with neither child 1 nor room active does a back step
			// leave the multiplayer screen.
			if (multi_panel.transform.GetChild (1).transform.gameObject.activeSelf != true && !room.gameObject.activeSelf && multi_panel.gameObject.activeSelf) {

				once4 = true;
			}
		} 
	}
		
	/// <summary>
	/// Clears the highlight on all 15 entries, stores the level, and highlights entry a-1. a must
	/// be between 1 and 15, since it indexes map[a-1].
	/// </summary>
	public void map_(int a) {

		for (int b = 0; b < 15; b++) {
			map[b].GetComponent<Image>().enabled=false;
			map2 [b].GetComponent<Image> ().enabled = false;
		}

		PlayerPrefs.SetInt ("Level", a);
		PlayerPrefs.SetInt ("Oynandı", 0);
		map[PlayerPrefs.GetInt ("Level")-1].GetComponent<Image>().enabled=true;
		map2 [PlayerPrefs.GetInt ("Level")-1].GetComponent<Image>().enabled=true;
	}


	/// <summary>
	/// Same as map_ except that Oynandı is written as 1 instead of 0.
	/// </summary>
	public void map_okey(int a) {

		for (int b = 0; b < 15; b++) {
			map[b].GetComponent<Image>().enabled=false;
			map2 [b].GetComponent<Image> ().enabled = false;
		}

		PlayerPrefs.SetInt ("Level", a);
		PlayerPrefs.SetInt ("Oynandı", 1);
		map[PlayerPrefs.GetInt ("Level")-1].GetComponent<Image>().enabled=true;
		map2 [PlayerPrefs.GetInt ("Level")-1].GetComponent<Image>().enabled=true;
}


	/// <summary>
	/// Picks a scene index from the current ekran. On screen 2 each Level from 1 to 15 maps to
	/// scene 1, 2 or 3; for example, Level 3 gives SelectScene(1) and Level 5 gives SelectScene(3).
	/// </summary>
	public void ileri () {
	if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 2) {
			if (PlayerPrefs.GetInt("Level") == 1) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 2) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2);
			}
			if (PlayerPrefs.GetInt("Level") == 3) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(1);
			}
			if (PlayerPrefs.GetInt("Level") == 4) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 5) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(3);
			}
			if (PlayerPrefs.GetInt("Level") == 6) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 7) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(3);
			}
			if (PlayerPrefs.GetInt("Level") == 8) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(1);
			}
			if (PlayerPrefs.GetInt("Level") == 9) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 10) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(3);
			}
			if (PlayerPrefs.GetInt("Level") == 11) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 12) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(1);
			}
			if (PlayerPrefs.GetInt("Level") == 13) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(1);
			}
			if (PlayerPrefs.GetInt("Level") == 14) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			}
			if (PlayerPrefs.GetInt("Level") == 15) {
				Handler.GetComponent<HR_MainMenuHandler>().SelectScene(3);
			}
			// Oyun_modu is written after SelectScene has already been called.
			PlayerPrefs.SetInt ("Oyun_modu",1);
	}

		// Screens 4 and 5 choose the scene from Yol_tur: 0, 1 and 2 give scenes 1, 2 and 3. Any
		// other value makes no call.
		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 4) {

		
			if (PlayerPrefs.GetInt ("Yol_tur") == 0) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (1);

			} 
			if (PlayerPrefs.GetInt ("Yol_tur") == 1) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (2);

			} 
			if (PlayerPrefs.GetInt ("Yol_tur") == 2) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (3);

			}
		}

		if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 5) {
			if (PlayerPrefs.GetInt ("Yol_tur") == 0) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (1);

			} 
			if (PlayerPrefs.GetInt ("Yol_tur") == 1) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (2);

			} 
			if (PlayerPrefs.GetInt ("Yol_tur") == 2) {
				Handler.GetComponent<HR_MainMenuHandler> ().SelectScene (3);

			}
		}
			// Screen 6 always goes to scene 2 and sets Oyun_modu to 4.
			if (Handler.GetComponent<HR_MainMenuHandler>().ekran == 6) {
			Handler.GetComponent<HR_MainMenuHandler>().SelectScene(2); 
			PlayerPrefs.SetInt ("Oyun_modu",4);
		}
		}
	
	/// <summary>
	/// true stores Traffic 0 and shows traffic[0]; false stores 1. The second step then sets the
	/// traffic_kapali pair to the opposite.
	/// </summary>
	public void game_setup_traffic(bool a) {
		if (a) {
			traffic[0].SetActive(true);
			traffic[1].SetActive (false);
			PlayerPrefs.SetInt ("Traffic", 0);
		} else {
			traffic[1].SetActive(true);
			traffic[0].SetActive(false);
			PlayerPrefs.SetInt ("Traffic", 1);
		}

		if (traffic [0].activeSelf) {
			traffic_kapali [0].SetActive (false);
			traffic_kapali [1].SetActive (true);
		} else if (traffic [1].activeSelf) {
			traffic_kapali [1].SetActive (false);
			traffic_kapali [0].SetActive (true);
		}
	}

	public void game_setup_time(bool a) {
		if (a) {
			time[0].SetActive(true);
			time[1].SetActive (false);
			PlayerPrefs.SetInt ("Time", 0);
		} else {
			time[1].SetActive(true);
			time[0].SetActive(false);
			PlayerPrefs.SetInt ("Time", 1);
		}

		if (time [0].activeSelf) {
			time_kapali [0].SetActive (false);
			time_kapali [1].SetActive (true);
		} else if (time [1].activeSelf) {
			time_kapali [1].SetActive (false);
			time_kapali [0].SetActive (true);
		}
	}

	/// <summary>
	/// Turning this extra off also shows yarisci_kapali, and game_setup_extra2 does the same for
	/// polis_kapali, so each toggle shows or hides the other option's cover.
	/// </summary>
	public void game_setup_extra1(bool a) {
		if (a) {
			extra [0].SetActive (true);
			extra_kapali [0].SetActive (false);
			PlayerPrefs.SetInt ("poliscik", 0);

			yarisci_kapali.SetActive (false);

		} else {
			extra [0].SetActive (false);
			extra_kapali [0].SetActive (true);
			PlayerPrefs.SetInt ("poliscik", 1);

			yarisci_kapali.SetActive (true);
		}
	}

	public void game_setup_extra2(bool a) {
		if (a) {
			extra [1].SetActive (true);
			extra_kapali [1].SetActive (false);

			PlayerPrefs.SetInt ("yariscik", 0);
		
			polis_kapali.SetActive (false);
		} else {
			extra [1].SetActive (false);
			extra_kapali [1].SetActive (true);

			PlayerPrefs.SetInt ("yariscik", 1);
		
			polis_kapali.SetActive (true);
		}
	}

	/// <summary>
	/// Shows only weather[a] and stores a as Weather. An a outside 0..3 changes nothing in the
	/// first step, and the kapali objects are then set from whichever weather object is still
	/// active.
	/// </summary>
	public void game_setup_weather(int a) {
		if (a == 0) {
			weather [0].SetActive (true);
			weather [1].SetActive (false);
			weather [2].SetActive (false);
			weather [3].SetActive (false);
			PlayerPrefs.SetInt ("Weather", 0);
		} else if (a == 1) {
			weather [0].SetActive (false);
			weather [1].SetActive (true);
			weather [2].SetActive (false);
			weather [3].SetActive (false);
			PlayerPrefs.SetInt ("Weather", 1);
		} else if (a == 2) {
			weather [0].SetActive (false);
			weather [1].SetActive (false);
			weather [2].SetActive (true);
			weather [3].SetActive (false);
			PlayerPrefs.SetInt ("Weather", 2);
		} else if (a == 3) {
			weather [0].SetActive (false);
			weather [1].SetActive (false);
			weather [2].SetActive (false);
			weather [3].SetActive (true);
			PlayerPrefs.SetInt ("Weather", 3);
		}

		// The two checks cover indices 0/1 and 2/3. Because exactly one weather object is active
		// after a valid call, only one branch changes the kapali set, leaving just the chosen
		// index's cover hidden.
		if (weather [0].activeSelf) {
			weather_kapali [0].SetActive (false);
			weather_kapali [1].SetActive (true);
			weather_kapali [2].SetActive (true);
			weather_kapali [3].SetActive (true);
		} else if (weather [1].activeSelf) {
			weather_kapali [1].SetActive (false);
			weather_kapali [0].SetActive (true);
			weather_kapali [2].SetActive (true);
			weather_kapali [3].SetActive (true);
		} 

		if (weather [2].activeSelf) {
			weather_kapali [2].SetActive (false);
			weather_kapali [3].SetActive (true);
			weather_kapali [0].SetActive (true);
			weather_kapali [1].SetActive (true);
		} else if (weather [3].activeSelf) {
			weather_kapali [3].SetActive (false);
			weather_kapali [0].SetActive (true);
			weather_kapali [1].SetActive (true);
			weather_kapali [2].SetActive (true);
		}
	}

	/// <summary>
	/// Shows only road[a] and stores a as Yol_tur, which ileri later reads to choose the scene.
	/// </summary>
	public void game_setup_road(int a) {

		if (a == 0) {
			road [0].SetActive (true);
			road [1].SetActive (false);
			road [2].SetActive (false);
			PlayerPrefs.SetInt ("Yol_tur", 0);
		} else if (a == 1) {
			road [0].SetActive (false);
			road [1].SetActive (true);
			road [2].SetActive (false);
			PlayerPrefs.SetInt ("Yol_tur", 1);
		}  else if (a == 2) {
			road [0].SetActive (false);
			road [1].SetActive (false);
			road [2].SetActive (true);
			PlayerPrefs.SetInt ("Yol_tur", 2);
		} 

		if (road [0].activeSelf) {
			kar_kapatma.SetActive (false);
			road_kapali [0].SetActive (false);
			road_kapali [1].SetActive (true);
			road_kapali [2].SetActive (true);
		} else if (road [1].activeSelf) {
			kar_kapatma.SetActive (false);
			road_kapali [1].SetActive (false);
			road_kapali [0].SetActive (true);
			road_kapali [2].SetActive (true);
		} 

		// kar_kapatma is shown only when road 2 is chosen and hidden for roads 0 and 1.
		if (road [2].activeSelf) {
			kar_kapatma.SetActive (true);
			road_kapali [2].SetActive (false);
			road_kapali [0].SetActive (true);
			road_kapali [1].SetActive (true);
		} 
	}

	/// <summary>
	/// true stores acce 0 and false stores 1. Update then moves the control buttons to match on the
	/// next frame.
	/// </summary>
	public void acceleration_(bool a) {
		if (a) {
			acceleration[0].SetActive(true);
			acceleration[1].SetActive (false);
			PlayerPrefs.SetInt("acce",0);

		}else {
			acceleration[1].SetActive(true);
			acceleration[0].SetActive(false);
			PlayerPrefs.SetInt("acce",1);

		}
	}

	/// <summary>
	/// Unlike gas_ and acceleration_, this also sets yon_kapali right away instead of waiting for
	/// Update.
	/// </summary>
	public void yon_(bool a) {
		if (a) {
			yon [0].SetActive (true);
			yon [1].SetActive (false);
			yon_kapali [0].SetActive (false);
			yon_kapali [1].SetActive (true);
			PlayerPrefs.SetInt ("yon", 0);

		} else {
			yon [1].SetActive (true);
			yon [0].SetActive (false);
			yon_kapali [1].SetActive (false);
			yon_kapali [0].SetActive (true);
			PlayerPrefs.SetInt ("yon", 1);

		}
	}

	public void gas_(bool a) {
		if (a) {
			gas [0].SetActive (true);
			gas [1].SetActive (false);
			PlayerPrefs.SetInt ("gas", 0);

		} else {

			gas [1].SetActive (true);
			gas [0].SetActive (false);
			PlayerPrefs.SetInt ("gas", 1);

		}
	}

	/// <summary>
	/// Here true means mute: it hides sound and stores 1. music_ below uses the same meaning.
	/// </summary>
	public void sound_(bool a) {
		if (a) {
			sound.SetActive(false);
			PlayerPrefs.SetInt("sound",1);
		}else {
			sound.SetActive(true);
			PlayerPrefs.SetInt("sound",0);
		}
		if (sound.activeSelf) {
			sound_kapali.SetActive (false);
		}else {
			sound_kapali.SetActive (true);
		}
	}

	public void music_(bool a) {
		if (a) {
			music.SetActive(false);
			PlayerPrefs.SetInt("music",1);
		}else {
			music.SetActive(true);
			PlayerPrefs.SetInt("music",0);
		}
		if (music.activeSelf) {
			music_kapali.SetActive (false);
		}else {
			music_kapali.SetActive (true);
		}
	}

	/// <summary>
	/// Stores Renk as 1 and closes renk_panel; Currency is not changed here.
	/// </summary>
	public void satin_al_renk() {
		PlayerPrefs.SetInt ("Renk", 1);
		renk_panel.gameObject.SetActive (false);
	}

	public void oyun_modu(int a) {
		PlayerPrefs.SetInt ("Oyun_modu", a);
	}

	/// <summary>
	/// The scrollbar value from 0 to 1 is scaled to 0..300 for both the bar width and the stored
	/// pref. For example, 0.5 gives 150, and the int cast drops any fraction.
	/// </summary>
	public void sensivity() {
		sensivity_bar_real.gameObject.GetComponent<RectTransform> ().sizeDelta=new Vector2(sensivity_bar.GetComponent<Scrollbar>().value*300,32);

		PlayerPrefs.SetInt("Sensivity",(int)(sensivity_bar.GetComponent<Scrollbar>().value*300));
	}

	public void options2_()
	{
		options2.SetActive (true);
	}

	public void options2_cikis()
	{
		options2.SetActive (false);
	}

	/// <summary>
	/// Each call flips garaj, so calls alternate between showing and hiding garajj_, starting with
	/// show since garaj begins true.
	/// </summary>
	public void garajjj() {
		if (garaj) {
			garajj_.SetActive (true);
			garaj = false;
		} else {
			garajj_.SetActive (false);
			garaj = true;
		}
	}
}
