/*
 * Switches a traffic car's light objects, borrowed in Start from the parent's HR_TrafficCar,
 * either by distance or by player contact. While nothing is in the trigger, Update lights them
 * when the car is under 20 units ahead of the camera on z. OnTriggerStay flips them for the
 * player, and bekle re-arms the flip after a delay. OnTriggerExit turns them all on and returns
 * control to Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class far_yakma : MonoBehaviour
{

    public GameObject[] isiklar;
    /// <summary>
    /// Set by any collider in the trigger and cleared on exit; while true, Update leaves the lights
    /// alone.
    /// </summary>
    public bool stay;
    /// <summary>
    /// OnTriggerStay runs every physics step, so this flag limits it to one flip per bekle delay.
    /// </summary>
    public bool deger=true;
    void Start()
    {
        isiklar = transform.parent.GetComponent<HR_TrafficCar>().isiklar;
    }

    // Update is called once per frame
    void Update()
    {
        if (!stay)
        {
            // A negative difference, with the car behind the camera, also counts as under 20, so
            // those lights are on.
            if (transform.position.z - Camera.main.transform.position.z < 20)
            {
                for (int i = 0; i < isiklar.Length; i++)
                {
                    isiklar[i].SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < isiklar.Length; i++)
                {
                    isiklar[i].SetActive(false);
                }
            }
        }
    }
    void OnTriggerStay(Collider col)
    {
        stay = true;
        if (col.tag == "Player" && deger)
        {
            if (isiklar[0].activeSelf)
            {
                for (int i = 0; i < isiklar.Length; i++)
                {
                    isiklar[i].SetActive(false);
                }
                StartCoroutine(bekle(0.1f));
            }

            else
            {
                for (int i = 0; i < isiklar.Length; i++)
                {
                    isiklar[i].SetActive(true);
                    StartCoroutine(bekle(0.3f));
                }
            }
            deger = false;
        }
    }
    void OnTriggerExit(Collider col)
    {
        for (int i = 0; i < isiklar.Length; i++)
        {
            isiklar[i].SetActive(true);
        }
        stay = false;
    }
    IEnumerator bekle(float wait)
    {
        yield return new WaitForSeconds(wait);

        deger = true;
    }
}
