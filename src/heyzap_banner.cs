/*
 * Starts the Heyzap SDK and shows a top banner while this object is enabled, hiding it when
 * disabled.
 */
using UnityEngine;

public class heyzap_banner : MonoBehaviour
{
    private void OnEnable()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions { Position = Heyzap.HZBannerShowOptions.POSITION_TOP });

    }
    private void OnDisable()
    {
        Heyzap.HZBannerAd.Hide();
    }
}
