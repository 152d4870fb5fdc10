/*
 * Moves the camera between two views set by static flags of other scripts, and opens menu canvases
 * at start from stored PlayerPrefs flags. Update spins it while GetButtonName.rotatecheck is
 * false. LateUpdate runs after other movement and eases the camera toward LookAt1 plus an offset,
 * or onto LookAt2.
 */
using UnityEngine;

public class Cam : MonoBehaviour
{
    public Transform LookAt1,LookAt2;
    public GameObject DogCanvas,LevelCanvas;
    private bool smooth = true;
    /// <summary>
    /// Fraction of the remaining distance covered each frame: at 10 units away the camera moves
    /// 0.4, so speed depends on frame rate.
    /// </summary>
    private float smoothSpeed = 0.04f;
    private Vector3 offset = new Vector3(0f, 0f, -6.5f);
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("AreaCanvas") == 1)
        {
            LevelCanvas.SetActive(true);
        }
        if (PlayerPrefs.GetInt("DogCanvas") == 1)
        {
            // Invoke looks up DCwait by name, so renaming that method stops the canvas from
            // opening.
            Invoke("DCwait", 3f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!GetButtonName.rotatecheck)
        {
            transform.Rotate(0, -0.25f, 0);
        }
    }
    void LateUpdate()
    {
       if(!LevelSelection_Script.rotatecheck)
        {
            Vector3 newpos1 = LookAt1.transform.position + offset;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, newpos1, smoothSpeed);
               
            }
            else
            {
                transform.position = newpos1;
            }
        }
        else
        {
            Vector3 newpos2 = LookAt2.transform.position ;
            if (smooth)
            {
                transform.position = Vector3.Lerp(transform.position, newpos2, smoothSpeed);
                transform.rotation = LookAt2.transform.rotation;
            }
            else
            {
                transform.position = newpos2;
            }
        }
       

    }
    public void DogCameraActive()
    {
        
    }
    void DCwait()
    {
        DogCanvas.SetActive(true);
    }
}
