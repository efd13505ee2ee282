using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the crosshair red when its forward ray points at an enemy or a vehicle.
/// </summary>
public class crosshairR : MonoBehaviour
{
    public Image cross;

    public bool iscrosshair;
    // Use this for initialization
    void Start()
    {
        iscrosshair = false;
    }

    // Update is called once per frame
    void Update()
    {

        Ray direction = new Ray (this.transform.position, transform.forward);
        RaycastHit hit;



        if (Physics.Raycast(direction, out hit))
        {
            // Rope shows its line only while iscrosshair is on an enemy or a vehicle.
            if (hit.collider.tag == "Enemy" || hit.collider.tag == "Cube")
            {
                iscrosshair = true;

                cross.color = Color.red;
            }

            else
            {
                iscrosshair = false;
                cross.color = Color.white;

            }
        }
        else
        {
            iscrosshair = false;
            cross.color = Color.white;
        }

    }
}
