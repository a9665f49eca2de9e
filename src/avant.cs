/*
 * Clears the shared perso.avant flag while any visible collider is inside this trigger, and
 * perso.deplacement then refuses forward motion. Colliders of the eleven assigned objects never
 * count, so touching them never stops forward walking.
 */
using System.Collections.Generic;
using UnityEngine;

public class avant : MonoBehaviour
{
    public GameObject blockvert1;
    public GameObject blockquidisparet;
    public GameObject trou;
    public GameObject levier1;
    public GameObject levier2;
    public GameObject levier3;
    public GameObject levier4;
    public GameObject levier5;
    public GameObject levier6;
    public GameObject levier7;
    public GameObject clef;
    /// <summary>
    /// A HashSet counts each collider once, so with two walls inside, leaving one keeps the flag
    /// false until the second leaves too.
    /// </summary>
    private HashSet<Collider> murs = new HashSet<Collider>();
    void OnTriggerEnter(Collider other)
    {
        // Only colliders whose Renderer is enabled count, so every collider entering here must
        // carry a Renderer for this check to run.
        if (other.GetComponent<Renderer>().enabled && other!=blockvert1.GetComponent<Collider>() && other!=blockquidisparet.GetComponent<Collider>() && other!=trou.GetComponent<Collider>() && other!=levier1.GetComponent<Collider>() && other!=levier2.GetComponent<Collider>() && other!=levier3.GetComponent<Collider>() && other!=levier4.GetComponent<Collider>() && other!=levier5.GetComponent<Collider>() && other!=levier6.GetComponent<Collider>() && other!=levier7.GetComponent<Collider>() && other!=clef.GetComponent<Collider>())
        {
            murs.Add(other);
            perso.avant=false;
        }
    }
    void OnTriggerExit(Collider other)
    {
            // The block lifts once no wall is touched any more.
            murs.Remove(other);
            perso.avant=murs.Count==0;
    }
}
