/*
 * Button handlers for the menu scene that restore the saved start pose, load the "jeux" scene, or
 * quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public void Reset()
    {
        // Overwrites the pose only when a save already exists; the values match perso.placement's
        // default spawn, and the saved sensitivity is kept.
        if (PlayerPrefs.HasKey("x"))
        {
            PlayerPrefs.SetFloat("x", -15);
            PlayerPrefs.SetFloat("y", 1);
            PlayerPrefs.SetFloat("z", -14.5f);
            PlayerPrefs.SetFloat("rotation", 120);
        }
    }
    public void changementscene()
    {
        SceneManager.LoadScene("jeux");
    }
    public void quiter()
    {
        Application.Quit();
    }
}
