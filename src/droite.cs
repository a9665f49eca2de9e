/*
 * Clears perso.droite while a visible collider is inside, so rightward movement stops; unlike
 * avant, no colliders are excluded.
 */
using System.Collections.Generic;
using UnityEngine;

public class droite : MonoBehaviour
{
    private HashSet<Collider> murs = new HashSet<Collider>();
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            murs.Add(other);
            perso.droite=false;
        } 
    }
    void OnTriggerExit(Collider other)
    {
            murs.Remove(other);
            // Removing a collider that was never added changes nothing; the flag turns true again
            // only when the set is empty.
            perso.droite=murs.Count==0;
    }
}
