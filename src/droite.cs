using UnityEngine;

public class droite : MonoBehaviour
{
    /// <summary>
    /// Blocks moving right while touching a visible collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            perso.droite=false;
        } 
    }
    void OnTriggerExit(Collider other)
    {
            perso.droite=true;
    }
}
