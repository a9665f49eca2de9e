/*
 * Moves the player to a fixed point on entry and disarms the paired destination, so arriving there
 * does not send the player straight back.
 */
using UnityEngine;

public class teleporteur : MonoBehaviour
{
    public teleporteur TParrive;
    public bool actif;
    public Vector3 pointArrive;
    public GameObject perso;
    
    void Start()
    {
        actif=true;
        // Start adds (291.7, 0, 110) once to the inspector value, so the final destination is that
        // value plus this offset.
        pointArrive += new Vector3(291.7f,0,110);
    }
    void OnTriggerEnter(Collider other)
    {
        if(actif==true)
        {
            if(TParrive!=null)
            {
                TParrive.actif=false;
            }
            this.perso.transform.position=pointArrive;
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Leaving re-arms a teleporter that its partner disarmed.
        actif=true;
    }
}
