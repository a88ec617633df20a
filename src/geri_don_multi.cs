using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class geri_don_multi : MonoBehaviour
{
    AsyncOperation async;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Returns to scene 0; in mode 5 the Photon room is left and the connection closed first.
    /// </summary>
    public void geri_don()
    {
        if (PlayerPrefs.GetInt("Oyun_modu") == 5)
        {
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
        }
        StartCoroutine(Anamenugecis());
    }
    IEnumerator Anamenugecis()
    {
        // Scene 0 is taken to be the main menu.
        async = SceneManager.LoadSceneAsync(0);
        yield return async;
    }
}
