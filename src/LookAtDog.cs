/*
 * Keeps this object turned toward target on every frame. On a mouse click, or on each touch that
 * starts this frame, it casts a ray from the main camera, logs the tag of the collider hit and
 * writes 1 to "CamStop". A hit tagged "Next" still fails the "FreeMode" test, so every hit writes
 * the key.
 */
using UnityEngine;

public class LookAtDog : MonoBehaviour
{
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        // Restores normal time, because timeScale is global and a paused gameplay scene can leave
        // it at 0.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log(hit.collider.tag);
                if (hit.collider.tag == "Next");
                else
                PlayerPrefs.SetInt("CamStop", 1);
                if (hit.collider.tag == "FreeMode") ;
                else
                    PlayerPrefs.SetInt("CamStop", 1);





            }
        }

        // Touches are handled separately from the mouse, and only those in the Began phase count,
        // so a held finger triggers once.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log(hit.collider.tag);
                    if (hit.collider.tag == "Next") ;
                    else
                        PlayerPrefs.SetInt("CamStop", 1);
                    if (hit.collider.tag == "FreeMode") ;
                    else
                        PlayerPrefs.SetInt("CamStop", 1);

                }
            }
        }

        // Runs after the input checks on every frame, even without input.
        transform.LookAt(target);
    }
}
