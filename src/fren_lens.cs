/*
 * Eases a lens flare's brightness toward 1.2 while the car controller three parents up is fully
 * braking, and toward 0.6 otherwise. Nothing changes in game mode 5.
 */
using UnityEngine;

public class fren_lens : MonoBehaviour
{
    bool fren;
    bool gas = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void LateUpdate()
    {
        // In mode 5 the flare keeps whatever brightness it last had.
        if ( PlayerPrefs.GetInt("Oyun_modu") !=5)
        {
            if (transform.parent.parent.parent.GetComponent<RCC_CarControllerV3>()._gasInput >= 1f)
            {
                fren = false;
                gas = true;
            }
            // A brake input of 1 or more wins. Below that, the else sets the same values as full
            // gas, so only braking decides the outcome.
            if (transform.parent.parent.parent.GetComponent<RCC_CarControllerV3>()._brakeInput >= 1f)
            {
                fren = true;
                gas = false;
            }
            else
            {
                fren = false;
                gas = true;
            }
            if (fren)
            {
                // Lerp with 2*deltaTime closes that share of the gap each frame; at 60 fps, 0.6
                // toward 1.2 reaches 0.62 on the first frame.
                gameObject.transform.GetComponent<LensFlare>().brightness = Mathf.Lerp(gameObject.transform.GetComponent<LensFlare>().brightness, 1.2f, 2 * Time.deltaTime);
            }
            if (!fren)
            {
                gameObject.transform.GetComponent<LensFlare>().brightness = Mathf.Lerp(gameObject.transform.GetComponent<LensFlare>().brightness, 0.6f, 2 * Time.deltaTime);
            }
            if (gas)
            {
                gameObject.transform.GetComponent<LensFlare>().brightness = Mathf.Lerp(gameObject.transform.GetComponent<LensFlare>().brightness, 0.6f, 2 * Time.deltaTime);
            }
        }
        
    }
}
