/*
 * Shows the assigned text object only while something is inside this trigger; Start hides it at
 * first.
 */
using UnityEngine;

public class text : MonoBehaviour
{
    public GameObject txt;
    void Start()
    {
        txt.SetActive(false);
    }
    void OnTriggerEnter(Collider other)
    {
        txt.SetActive(true);
    }
    void OnTriggerExit(Collider other)
    {
        txt.SetActive(false);
    }
}
