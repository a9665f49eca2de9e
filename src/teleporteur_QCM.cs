/*
 * Routes the player by quiz score. A positive perso.points_QCM moves them +10 on X; otherwise they
 * move -50 on X and the score resets to 1.
 */
using UnityEngine;

public class teleporteur_QCM : MonoBehaviour
{
    public GameObject persoGO;
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("test1");
        // The score starts at 1 in perso.Start, so one pass through passage takes it to 0 and
        // sends the player down the -50 branch.
        if (perso.points_QCM>0)
        {
            persoGO.transform.position += new Vector3(10,0,0);
            Debug.Log("test1");
        }
        else
        {
            persoGO.transform.position += new Vector3(-50,0,0);
            Debug.Log("test2");
            perso.points_QCM=1;
        }
    }
}
