using UnityEngine;

public class heyzap_deneme : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        // Opens the mediation test suite on start.
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
