using UnityEngine;

public class hesapla : MonoBehaviour
{
    public float deger1;
    // Start is called before the first frame update
    void Start()
    {
        // Later checks win, so a tournament setting overrides quick race.
        if (PlayerPrefs.GetInt("quickrace") == 1)
            deger1 = 500;
        if (PlayerPrefs.GetInt("tournemen") == 1)
            deger1 = 2000;
        if (PlayerPrefs.GetInt("tournemen") == 2)
            deger1 = 5000;
        if (PlayerPrefs.GetInt("tournemen") == 3)
            deger1 = 10000;
        // Shows 0 if no mode key matches.
        transform.GetComponent<UnityEngine.UI.Text>().text = deger1.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
