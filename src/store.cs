using UnityEngine;

/// <summary>
/// Carries no behaviour; Start and Update do nothing.
/// </summary>
public class store : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
       
	}
	
	// Update is called once per frame
	void Update ()
    {
       
	}

   
}
