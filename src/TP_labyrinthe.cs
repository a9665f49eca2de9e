/*
 * Moves the assigned player object by a fixed offset of (9, 0, 6) each time any collider enters
 * this trigger.
 */
using UnityEngine;

public class TP_labyrinthe : MonoBehaviour
{
    public GameObject perso;
    void OnTriggerEnter(Collider other)
    {
        perso.transform.position += new Vector3(9,0,6);
    }
}
