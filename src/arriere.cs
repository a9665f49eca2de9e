using UnityEngine;

public class arriere : MonoBehaviour
{
    /// <summary>
    /// Blocks backward movement while touching a visible collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            perso.arriere=false;
        }
    }
    void OnTriggerExit(Collider other)
    {
            // Any exit clears the block, even if another wall is still touched.
            perso.arriere=true;   
    }
}
