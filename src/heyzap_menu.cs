/*
 * Menu-side Heyzap ad calls. Start fetches video, interstitial and rewarded ads, and the public
 * methods show one on request. video_reklam and gecis_reklam show an ad if it is ready; otherwise
 * they fetch and retry once 2 s later through reklamlar2 or reklamlar3. Every show attempt is
 * skipped when PlayerPrefs Reklam is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Heyzap;
using Heyzap.Internal;
public class heyzap_menu : MonoBehaviour
{
    /// <summary>
    /// One cached 2 s wait, shared by both retry coroutines.
    /// </summary>
    WaitForSeconds sure2 = new WaitForSeconds(2f);
    public GameObject hediye_panel_araba;
    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch();
        Heyzap.HZInterstitialAd.Fetch();
        Heyzap.HZIncentivizedAd.Fetch();
    }
    public void video_reklam()
    {
        if (PlayerPrefs.GetInt("Reklam") != 1)
        {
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
    }
    public void gecis_reklam()
    {
        if (PlayerPrefs.GetInt("Reklam") != 1)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                Heyzap.HZInterstitialAd.Show();
            }
            else
            {
                Heyzap.HZInterstitialAd.Fetch();
                StartCoroutine(reklamlar3());
            }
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
            // After the second try only a fetch is made, and nothing schedules a further attempt.
            Heyzap.HZVideoAd.Fetch();

        }

    }

    IEnumerator reklamlar3()
    {
        yield return sure2;
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else
        {
            // As with video, this is the last attempt this call makes.
            Heyzap.HZInterstitialAd.Fetch();

        }
    }
    public void odullu_reklam()
    {
        if (PlayerPrefs.GetInt("Reklam") != 1)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            else
            {
                // A rewarded ad that isn't ready is only fetched, with no delayed retry, so the
                // player must call again.
                Heyzap.HZIncentivizedAd.Fetch();

            }
        }
          
                // This runs on every call, even when Reklam is 1. A completed view counts one gift
                // and opens hediye_panel_araba; an incomplete view does nothing.
                HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
                {
                    if (adState.Equals("incentivized_result_complete"))
                    {
                        // A missing key reads as 0, so the first reward stores 1, and each later
                        // one adds 1, e.g. 3 becomes 4.
                        PlayerPrefs.SetInt("Hediye",PlayerPrefs.GetInt("Hediye") +1);
                        // hediye_panel_araba must be assigned, or this throws when the reward
                        // arrives.
                        hediye_panel_araba.SetActive(true);

                    }
                    if (adState.Equals("incentivized_result_incomplete"))
                   { }

            };

                HZIncentivizedAd.SetDisplayListener(listener);
      

    
    }
    
}
