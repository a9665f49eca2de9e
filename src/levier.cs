/*
 * Toggles between two barriers each time a visible collider enters: the lever rotates 60 degrees
 * about X and the active barrier swaps.
 */
using UnityEngine;

public class levier : MonoBehaviour
{   
    /// <summary>
    /// True while the lever is in its starting pose. The first entry tilts it by -60, hides
    /// bariere1 and shows bariere2, and the next entry undoes all three.
    /// </summary>
    private bool au_repos;
    public GameObject bariere1;
    public GameObject bariere2;
    void Start()
    {
        au_repos=true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Renderer>().enabled)
        {
            if (au_repos)
            {
                gameObject.transform.Rotate(-60,0,0);
                bariere1.SetActive(false);
                bariere2.SetActive(true);
                au_repos=false;
            }
            else
            {
                gameObject.transform.Rotate(60,0,0);
                bariere1.SetActive(true);
                bariere2.SetActive(false);
                au_repos=true;
            }
        }
    }
}
