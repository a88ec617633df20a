using UnityEngine;

public class heyzapaltbanner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
    }

    // Update is called once per frame
    void Update()
    {
        // Calls show every frame while the canvas is enabled, and hide while it is not.
        if (gameObject.GetComponent<Canvas>().enabled)
        {
            Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions { Position = Heyzap.HZBannerShowOptions.POSITION_BOTTOM });
        }
        else
        {
            Heyzap.HZBannerAd.Hide();
        }
    }
}
