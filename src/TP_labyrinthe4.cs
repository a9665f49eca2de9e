/*
 * Moves the assigned player object by an offset of (28, -3.5, -23) on each trigger entry.
 */
using UnityEngine;

public class TP_labyrinthe4 : MonoBehaviour
{
    public GameObject perso;
    void OnTriggerEnter(Collider other)
    {
        perso.transform.position += new Vector3(28,-3.5f,-23);
    }
}
