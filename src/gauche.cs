/*
 * Clears perso.gauche while a visible collider is inside, so leftward movement stops; unlike
 * avant, no colliders are excluded.
 */
using System.Collections.Generic;
using UnityEngine;

public class gauche : MonoBehaviour
{
    private HashSet<Collider> murs = new HashSet<Collider>();
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            murs.Add(other);
            perso.gauche=false;
        }
    }
    void OnTriggerExit(Collider other)
    {
            murs.Remove(other);
            // Removing a collider that was never added changes nothing; the flag turns true again
            // only when the set is empty.
            perso.gauche=murs.Count==0;
    }
}
