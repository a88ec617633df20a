using UnityEngine;

public class ilk_finish : MonoBehaviour
{
    public GameObject gameplayhandlerr;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {

        // Marks the finish when the player's position collider enters.
        if (other.gameObject.layer == 12) // Player Position Layer is 12.
        {
            gameplayhandlerr.GetComponent<HR_GamePlayHandler>().finnish = true;
        }

    }
}
