using UnityEngine;

public class heyzapaltbanner : MonoBehaviour
{
    public heyzapaltbanner()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
    }

    // Update is called once per frame
    void Update()
    {
        // Calls show every frame while the canvas is enabled; hiding the canvas does not remove
        // the banner.
        if (gameObject.GetComponent<Canvas>().enabled)
        {
            Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions { Position = Heyzap.HZBannerShowOptions.POSITION_BOTTOM });
        }
        else
        {

        }
    }
}
