/*
 * Shows a smoothed frame time and frame rate in a UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class fpscounter : MonoBehaviour
{
    float deltaTime = 0.0f;
    public GameObject ekran_yazi;
    float msec;
    float fps;
    string text;
    void Update()
    {
        // Exponential average: each frame moves 10% toward the new delta, e.g. 0.02 and 0.03 give
        // 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
        text = ((int)msec).ToString() + "ms. fps:" + ((int)fps).ToString();
        ekran_yazi.GetComponent<Text>().text = text;
    }
}
