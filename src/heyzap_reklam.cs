/*
 * Runs timed video ads during play through Heyzap when PlayerPrefs Reklam is not 1. Start fetches
 * a video and starts two chains. reklamlar tries once after 15 s, then once more after 2 s through
 * reklamlar2. reklamlar2dk and reklamlar2dk2 call each other after 200 s waits, each showing a
 * ready ad or fetching one, so a show attempt repeats for as long as the behaviour runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Heyzap;
using Heyzap.Internal;

public class heyzap_reklam : MonoBehaviour
{
    /// <summary>
    /// Cached waits: 15 s for the first ad, a 2 s retry, and 200 s for each step of the repeating
    /// chain.
    /// </summary>
    WaitForSeconds sure = new WaitForSeconds(15f);
    WaitForSeconds sure2 = new WaitForSeconds(2f);
    WaitForSeconds sure2dk = new WaitForSeconds(200f);
    WaitForSeconds sure2dk2 = new WaitForSeconds(200f);
    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.Fetch();
        if (PlayerPrefs.GetInt("Reklam") != 1)
        {
            StartCoroutine(reklamlar());
            StartCoroutine(reklamlar2dk());
        }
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
            Heyzap.HZVideoAd.Fetch();

        }

    }
    /// <summary>
    /// Both branches start reklamlar2dk2, so the loop continues whether or not an ad was ready;
    /// attempts land at about 200, 400 and 600 s of scaled time.
    /// </summary>
    IEnumerator reklamlar2dk()
    {
        yield return sure2dk;
        if (Heyzap.HZVideoAd.IsAvailable())
        {
            Heyzap.HZVideoAd.Show();
            StartCoroutine(reklamlar2dk2());
        }
        else
        {
            Heyzap.HZVideoAd.Fetch();
            StartCoroutine(reklamlar2dk2());
        }

    }
    /// <summary>
    /// Mirrors reklamlar2dk and hands back to it, keeping a single chain alive.
    /// </summary>
    IEnumerator reklamlar2dk2()
    {
        yield return sure2dk2;
        if (Heyzap.HZVideoAd.IsAvailable())
        {
            Heyzap.HZVideoAd.Show();
            StartCoroutine(reklamlar2dk());
        }
        else
        {
            Heyzap.HZVideoAd.Fetch();
            StartCoroutine(reklamlar2dk());

        }

    }

        // Update is called once per frame
        void Update()
    {
        
    }
}
