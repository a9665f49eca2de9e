/*
 * Drives the first-person player. Each frame it moves along a tracked yaw, turns with the mouse,
 * adjusts sensitivity, saves its pose to PlayerPrefs and watches for Escape. Static flags are
 * shared with other scripts: the direction sensors clear avant, arriere, droite and gauche to
 * block motion, clef and porte pass the key, and passage and teleporteur_QCM use points_QCM. Start
 * resets these statics, then restores the saved pose.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class perso : MonoBehaviour
{
    public Rigidbody rb;
    public GameObject self;
    /// <summary>
    /// Yaw in degrees, kept in step with the transform's turns; the movement directions are
    /// computed from it rather than from the transform.
    /// </summary>
    public float rotation;
    public bool touche_sol;
    private float inclinaison;
    private float horizontalMovement;
    public float sensibilite;
    /// <summary>
    /// Statics outlive scene loads, so Start resets them every time the scene starts.
    /// </summary>
    public static int points_QCM;
    public static bool clef;

    public static bool avant;
    public static bool arriere;
    public static bool droite;
    public static bool gauche;
    void Start()
    {
        Cursor.visible=false;
        touche_sol=true;
        clef=false;
        points_QCM=1;
        placement(); 
        
        avant=true;
        arriere=true;
        droite=true;
        gauche=true;
    }

    void Update()
    {
        deplacement();
        gestion_sensibilite();
        sauvegarde_position();
        echap();
    }
    void OnTriggerEnter(Collider other)
    {
        touche_sol=true;
    }
    void echap()
    {
        if (Input.GetKeyDown(KeyCode.Escape)==true)
        {
            SceneManager.LoadScene("menu");
            Cursor.visible=true;
        }
    }
    void sauvegarde_position()
    {
        // Writes every frame so that placement can restore the pose on the next Start, including
        // after returning from the menu.
        PlayerPrefs.SetFloat("x",transform.position.x);
        PlayerPrefs.SetFloat("y",transform.position.y);
        PlayerPrefs.SetFloat("z",transform.position.z);
        PlayerPrefs.SetFloat("sensibilite",sensibilite);
        PlayerPrefs.SetFloat("rotation",rotation);
    }
    void placement()
    {
        if (PlayerPrefs.HasKey("x"))
        {
            transform.position = new Vector3(PlayerPrefs.GetFloat("x"),PlayerPrefs.GetFloat("y"),PlayerPrefs.GetFloat("z"));
            sensibilite=PlayerPrefs.GetFloat("sensibilite");
            rotation=PlayerPrefs.GetFloat("rotation");
            // Rotate is relative, so the saved yaw is added on top of whatever rotation the object
            // has in the scene.
            gameObject.transform.Rotate(0,rotation,0); 
        }
        else
        {
            transform.position = new Vector3(-15,1,-14.5f);
            sensibilite=1f;
            rotation=120;
            gameObject.transform.Rotate(0,rotation,0); 
        }
    }
    void deplacement()
    {
        if(Input.GetKey(KeyCode.Z) && avant==true)
        {
            // Forward is (sin, 0, cos) of the yaw. At rotation 120 this gives v ≈ (0.866, 0,
            // -0.5), moved at 5 units per second.
            Vector3 v = new Vector3((float)(System.Math.Sin(rotation * System.Math.PI / 180)),0,(float)(System.Math.Cos(rotation * System.Math.PI / 180)));
            self.transform.position += v * 5 * Time.deltaTime;
        }
        else if(Input.GetKey(KeyCode.S) && arriere==true)
        {
            Vector3 v = new Vector3(-(float)(System.Math.Sin(rotation * System.Math.PI / 180)),0,-(float)(System.Math.Cos(rotation * System.Math.PI / 180)));
            self.transform.position += v * 2 * Time.deltaTime;
        }
        if(Input.GetKey(KeyCode.Q) && gauche==true)
        {
            // Left is the negated direction at yaw + 90. At rotation 0 that gives (-1, 0, 0), at 3
            // units per second.
            Vector3 v = new Vector3(-(float)(System.Math.Sin((rotation+90) * System.Math.PI / 180)),0,-(float)(System.Math.Cos((rotation+90) * System.Math.PI / 180)));
            self.transform.position += v * 3 * Time.deltaTime;
        }
        if(Input.GetKey(KeyCode.D) && droite==true)
        {
            Vector3 v = new Vector3((float)(System.Math.Sin((rotation+90) * System.Math.PI / 180)),0,(float)(System.Math.Cos((rotation+90) * System.Math.PI / 180)));
            self.transform.position += v * 3 * Time.deltaTime;
        }
        // A jump needs touche_sol, which any trigger entry on this object sets back to true.
        if(Input.GetKeyDown(KeyCode.Space) && touche_sol==true)
        {
            Vector3 v = new Vector3(0,1,0);
            rb.AddForce(v*225);
            touche_sol=false;
        }
        // rotation droite
        if (Input.GetAxisRaw("Mouse X") > 0)
        {
            self.transform.Rotate(0,90 * Time.deltaTime * sensibilite,0);
            // Turns at 90 degrees per second times sensibilite, whatever the mouse delta. rotation
            // is not wrapped, but sin and cos accept any angle.
            rotation+= 90 * Time.deltaTime * sensibilite;
        }
        // rotation gauche
        if (Input.GetAxisRaw("Mouse X") < 0)
        {
            self.transform.Rotate(0,-90 * Time.deltaTime * sensibilite,0);
            rotation-= 90 * Time.deltaTime * sensibilite;
        }
    }
    void gestion_sensibilite()
    {
        // Each key press steps by 0.05; lowering stops at about 0.05 and raising at about 2, so
        // from 1 it takes 20 presses up to reach the top.
        if (sensibilite>0.05f && Input.GetKeyDown(KeyCode.DownArrow))
        {
            sensibilite-=0.05f;
        }
        if (sensibilite<2 && Input.GetKeyDown(KeyCode.UpArrow))
        {
            sensibilite+=0.05f;
        }
    }
}
