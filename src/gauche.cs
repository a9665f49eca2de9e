using UnityEngine;

public class gauche : MonoBehaviour
{
    /// <summary>
    /// Blocks moving left while touching a visible collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            perso.gauche=false;
        }
    }
    void OnTriggerExit(Collider other)
    {
            perso.gauche=true;
    }
}
