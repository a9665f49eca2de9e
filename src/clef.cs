/*
 * Any collider entering sets the shared perso.clef flag, which porte later spends, and deactivates
 * the assigned object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clef : MonoBehaviour
{
    public GameObject self;
    private void OnTriggerEnter(Collider other)
    {
        perso.clef = true;
        self.SetActive(false);
    }
}
