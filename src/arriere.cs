using System.Collections.Generic;
using UnityEngine;

public class arriere : MonoBehaviour
{
    private HashSet<Collider> murs = new HashSet<Collider>();
    /// <summary>
    /// Blocks backward movement while touching a visible collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            murs.Add(other);
            perso.arriere=false;
        }
    }
    void OnTriggerExit(Collider other)
    {
            // The block lifts once no wall is touched any more.
            murs.Remove(other);
            perso.arriere=murs.Count==0;
    }
}
