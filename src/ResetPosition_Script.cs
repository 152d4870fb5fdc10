/*
 * Puts this object back at its starting position and rotation after it hits the player or any of
 * the Box tags. Velocities are zeroed at once, and five seconds later position and rotation return
 * to the values saved in Start. A Rigidbody must be on the same object.
 */
using UnityEngine;
using System.Collections;

public class ResetPosition_Script : MonoBehaviour {

    private Vector3 initialPos;
    private Quaternion originalRotation;
	// Use this for initialization
	void Start () {
		initialPos=transform.position;
        originalRotation = transform.rotation;
        Debug.Log("Initial Position :" + initialPos);
        Debug.Log("Initial Rotation :"+originalRotation);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision collide)
    {
        // One object carries one tag, so at most one of the Player check and the Box chain calls
        // Reset for a collision.
        if(collide.gameObject.tag == "Player")
        {
            Debug.Log("collied");
            
            Reset();
        }
       
         if (collide.gameObject.tag == "Box")
        {
            Reset();
           
        }
        else if (collide.gameObject.tag == "Box2")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box3")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box4")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box5")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box6")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box7")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box8")
        {
            Reset();
        }
        else if (collide.gameObject.tag == "Box9")
        {
            Reset();
        }
    }
    /// <summary>
    /// Waits five scaled seconds, so a timeScale of 0 holds the move back. Each Reset starts its
    /// own coroutine, and each one snaps the object back when it ends.
    /// </summary>
    IEnumerator RestartBall()
    {
        yield return new WaitForSeconds(5);
        Debug.Log("in restart bal function");
        transform.position = initialPos;
        transform.rotation = originalRotation;
        Debug.Log("Initial Position After :" + initialPos);
        Debug.Log("Initial Rotation After :" + originalRotation);

    }
    /// <summary>
    /// Zeroes both velocities right away but moves the object only after RestartBall's delay, so
    /// physics can move it again during those five seconds.
    /// </summary>
    public void Reset()
    {
        StartCoroutine(RestartBall());
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        Debug.Log("function called");

    }
}
