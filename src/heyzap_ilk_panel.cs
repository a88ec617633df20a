/*
 * Starts Heyzap, fetches a video ad and, unless PlayerPrefs Reklam is 1, tries to show one at
 * once. reklamlar shows the ad if it is ready. Otherwise it fetches again, and reklamlar2 tries
 * once more 2 s later, after which it only fetches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Heyzap;
public class heyzap_ilk_panel : MonoBehaviour
{
    /// <summary>
    /// A zero-second wait still yields, so reklamlar checks availability one frame after Start.
    /// </summary>
    WaitForSeconds sure = new WaitForSeconds(0f);
    WaitForSeconds sure2 = new WaitForSeconds(2f);
    WaitForSeconds sure2dk = new WaitForSeconds(0f);
    WaitForSeconds sure2dk2 = new WaitForSeconds(0f);
    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch();
        if (PlayerPrefs.GetInt("Reklam") != 1)
            StartCoroutine(reklamlar());
    }
    IEnumerator reklamlar()
    {
        yield return sure;
        if (Heyzap.HZVideoAd.IsAvailable())
        {
            Heyzap.HZVideoAd.Show();
        }
        else
        {
            Heyzap.HZVideoAd.Fetch();
            StartCoroutine(reklamlar2());
        }
    }
    IEnumerator reklamlar2()
    {
        yield return sure2;
        if (Heyzap.HZVideoAd.IsAvailable())
        {
            Heyzap.HZVideoAd.Show();
        }
        else
        {
            // No further attempt follows this fetch.
            Heyzap.HZVideoAd.Fetch();

        }
      
    }

   

    // Update is called once per frame
    void Update()
    {
        
    }
}
