using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class geri_say : MonoBehaviour
{
    public GameObject yazi;
    public float Sayac = 12f;

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        baslat();
    }

    /// <summary>
    /// Counts down each frame and shows only the last four seconds as whole numbers.
    /// </summary>
    public void baslat()
    {
        Debug.Log(Sayac);
        Sayac -= Time.deltaTime;
        // Below zero the text stays "0" while the counter keeps decreasing.
        if (Sayac <= 0)
            yazi.GetComponent<Text>().text = "0";
        else if (Sayac > 0 && Sayac <= 4)
            yazi.GetComponent<Text>().text = ((int)Sayac).ToString();
        else 
            yazi.GetComponent<Text>().text = string.Empty;

    }
}
