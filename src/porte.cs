/*
 * On entry while perso.clef is set, spends the key and deactivates the assigned door object.
 */
using UnityEngine;

public class porte : MonoBehaviour
{
    public GameObject self;
    void OnTriggerEnter(Collider other)
    {
        if (perso.clef)
        {
            perso.clef=false;
            self.SetActive(false);
        }
    }
}
