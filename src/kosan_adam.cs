using UnityEngine;

public class kosan_adam : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

    }
    private void LateUpdate()
    {
        // Moves 0.04 units per frame, so the speed depends on frame rate.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z +0.04f);

    }
}
