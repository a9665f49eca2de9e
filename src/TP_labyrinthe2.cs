/*
 * Moves the assigned player object by a fixed offset of (-3, 0, 8) each time any collider enters
 * this trigger.
 */
using UnityEngine;

public class TP_labyrinthe2 : MonoBehaviour
{
    public GameObject perso;
    void OnTriggerEnter(Collider other)
    {
        perso.transform.position += new Vector3(-3,0,8);
    }
}
