/*
 * Places the player object at the absolute point (500, 1, -50) on entry, whatever its previous
 * position was.
 */
using UnityEngine;

public class TP_labyrinthe5 : MonoBehaviour
{
    public GameObject perso;
    void OnTriggerEnter(Collider other)
    {
        perso.transform.position=new Vector3(500f,1f,-50f);
    }
}
