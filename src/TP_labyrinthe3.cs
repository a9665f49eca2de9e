/*
 * Moves the assigned player object by an offset of (30, -7, 25) on each trigger entry, which also
 * lowers it.
 */
using UnityEngine;

public class TP_labyrinthe3 : MonoBehaviour
{
    public GameObject perso;
    void OnTriggerEnter(Collider other)
    {
        perso.transform.position += new Vector3(30,-7,25);
    }
}
