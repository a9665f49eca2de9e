/*
 * Tilts the assigned object about X at a fixed 40 degrees per second whenever the mouse moves
 * vertically, whatever the mouse speed.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public GameObject self;
    void Update()
    {
        if (Input.GetAxisRaw("Mouse Y") < 0)
        {
            self.transform.Rotate(40 * Time.deltaTime,0,0);
        }
        if (Input.GetAxisRaw("Mouse Y") > 0)
        {
            self.transform.Rotate(-40 * Time.deltaTime,0,0);
        }
    }
}
