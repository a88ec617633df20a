/*
 * Signs the local user in to Google Play Games when the scene starts, then shows their name and
 * avatar. Start activates the platform before the first GirisYap call, and retries through bekle
 * have no limit. After success, Asycron polls every 0.1 s until the avatar image exists, then puts
 * it on the RawImage of Kulanici.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
public class giris_google : MonoBehaviour
{
    public Transform Kulanici;


    // Start is called before the first frame update
    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
        GirisYap();
    }
    IEnumerator bekle(){
        yield return new WaitForSeconds(3f);
        GirisYap();
    }


    /// <summary>
    /// Signs out of the platform only; the shown name, avatar and saved isim stay as they are.
    /// </summary>
    public void CikisYap(){
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
	}
    public void GirisYap(){
        // On success the name is shown and saved under "isim"; a failure tries again 3 s later.
        Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    // The name goes to the Text on Kulanici's first child, so Kulanici needs at
                    // least one child.
                    Kulanici.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = Social.localUser.userName;
                    PlayerPrefs.SetString("isim", Social.localUser.userName);
                    StartCoroutine(Asycron());
                }
                else { StartCoroutine(bekle()); }
            });
        
    }
    IEnumerator Asycron()
    {
        yield return new WaitForSeconds(0.1f);
        if (Social.localUser.image != null)
        {
            Kulanici.GetComponent<UnityEngine.UI.RawImage>().texture = Social.localUser.image;
        }
        else
        {
            // Each retry is a new coroutine, so polling goes on until an image appears.
            StartCoroutine(Asycron());
        }

    }
}
