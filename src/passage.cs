/*
 * Each entry lowers the shared perso.points_QCM by one, and teleporteur_QCM later checks that
 * value.
 */
using UnityEngine;

public class passage : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        perso.points_QCM--;
    }
}
