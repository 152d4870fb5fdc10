/*
 * Turns clicks on named 3D colliders, seen through uiCamera, into menu actions. A press plays the
 * click sound for any hit and handles BACK. A release handles OneWay and TwoWay by storing the
 * choice in the static mode_Name, showing LadingSpin and hiding this object.
 */
using UnityEngine;

public class mode_Selection : MonoBehaviour
{


    public RaycastHit hit;
    public Camera uiCamera;
    public static string mode_Name;
    public GameObject levelSelection;
    public GameObject LadingSpin;
 


    // Use this for initialization
    void Start ()
    {
     
 
        
    }
    
    // Update is called once per frame
    void Update ()
    {

        
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            MouseDown(Input.mousePosition);
        }

        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            MouseUp(Input.mousePosition);
        }
    }
    void MouseUp(Vector3 pos)
    {
        Ray ray = uiCamera.ScreenPointToRay(pos);

        // Rays reach 500 units. A release over nothing, or over a collider with another name, does
        // nothing.
        if (Physics.Raycast(ray, out hit, 500))
        {
            // Collider names are matched exactly, including case.
            switch (hit.collider.name)
            {
                case "BACK":
                 
                    break;

                case "OneWay":
                    mode_Name = "OneWay";
                  LadingSpin.SetActive(true);
                    gameObject.SetActive(false);
                   
                    break;
                case "TwoWay":
                   
                   
                    mode_Name = "TwoWay";
                    LadingSpin.SetActive(true);
                    gameObject.SetActive(false);
                    break;

            }
        }
    }


    void MouseDown(Vector3 pos)
    {
        Ray ray = uiCamera.ScreenPointToRay(pos);

        if (Physics.Raycast(ray, out hit, 500))
        {
            SoundController.Static.PlayClickSound();
            switch (hit.collider.name)
            {
                case "BACK":
                    // Hiding this object on press stops its Update, so the matching release is
                    // never handled here.
                    levelSelection.SetActive(true);
                    gameObject.SetActive(false);

                    break;

                case "OneWay":
                   
                    break;
                case "TwoWay":
                    
                    break;

            }
        }
    }


}
