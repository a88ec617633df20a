/*
 * On each enable, shifts the object two screen heights up, then slides it back toward local
 * (0,0,0) at speed units per second.
 */
using UnityEngine;

public class gradientKontrol : MonoBehaviour
{

    public float speed;
    private void OnEnable()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Screen.height * 2, transform.localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(0, 0), Time.deltaTime * speed);
    }
}
