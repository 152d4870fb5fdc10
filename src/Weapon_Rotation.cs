using UnityEngine;

public class Weapon_Rotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The spin runs at 100 degrees per second around world up, so it is frame-rate independent
        // and stays level whatever the object's own tilt.
        transform.Rotate(Vector3.up * (100f * Time.deltaTime), Space.World);

    }
}
