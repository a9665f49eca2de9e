/*
 * Rolls the assigned camera 180 degrees about Z on each entry, so a second entry restores its
 * previous roll.
 */
using UnityEngine;

public class modification_camera : MonoBehaviour
{   
    public GameObject Camera;
    void OnTriggerEnter(Collider other)
    {
        Camera.transform.Rotate(0,0,180);
    }
}
