/*
 * Drives a set of scripted characters told apart by their GameObject name. Each frame
 * PersonControl picks the branch for this object's name and animates, steers or hides it.
 * OnTriggerEnter counts entries by colliders tagged "Hit" and, on every third one, writes the
 * character's number into the PlayerPrefs key "Hittbydog". That key is the only link between
 * instances: a character's knocked-out route runs only while the key holds its own number, so
 * hitting another character later switches the earlier one's route off. The name selects the
 * movement and the tag selects the number written, so both must agree for a character to react to
 * its own hits.
 */
using UnityEngine;

public class dummy : MonoBehaviour
{
    Animator anim;
    /// <summary>
    /// Per-instance count of "Hit" trigger entries; it goes 0, 1, 2 and is reset to 0 on reaching
    /// 3, so every third hit writes the key again.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Units per second for Dummy3's straight MoveTowards approach to point2; at 60 fps each step
    /// is 5/60 ≈ 0.083 units.
    /// </summary>
    float speed = 5f;
    /// <summary>
    /// Waypoints assigned in the Inspector; any branch that measures or moves toward an unassigned
    /// one throws, and Dummy3 reads only point2.
    /// </summary>
    public Transform point1, point2;
    /// <summary>
    /// Stage of the knocked-out route: 1 heads for point1, 2 heads for point2. Dummy1, Dummy2 and
    /// Dummy7 never change it and only check that it is 1.
    /// </summary>
    float number = 1;
    /// <summary>
    /// Patrol stage for Dummy4 and the loop stage for Dummy8, flipped 1→2 on reaching point1 and
    /// 2→1 on reaching point2.
    /// </summary>
    float number2 = 1;
    /// <summary>
    /// Dummy6's patrol stage, toggled the same way as number2.
    /// </summary>
    float number3 = 1;
    /// <summary>
    /// Walking speed in units per second along transform.forward; at 60 fps a frame moves 3/60 =
    /// 0.05 units.
    /// </summary>
    float moveSpeed = 3;
    /// <summary>
    /// Faster forward speed used by Dummy6's run and Dummy8's loop.
    /// </summary>
    float runSpeed = 5;
    /// <summary>
    /// Multiplied by Time.deltaTime to form the Slerp fraction. At 60 fps each frame turns 3/60 =
    /// 5% of the remaining angle, so turns ease in rather than snap; Slerp clamps the fraction to 1
    /// once a frame exceeds a third of a second.
    /// </summary>
    float rotationSpeed = 3;
    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs survives between sessions, so this clears the value left by an earlier play.
        // With no key, GetInt returns 0, which matches no character's number. Every instance
        // clears it in its own Start.
        PlayerPrefs.DeleteKey("Hittbydog");
    }

    // Update is called once per frame
    void Update()
    {
        // All movement below is scaled by Time.deltaTime, so speeds are per second rather than per
        // frame.
        PersonControl();
    }
    void PersonControl()
    {
        // Idle animation: speed 0.17 and a fresh randomint from 0 to 99 each frame, since the int
        // overload of Random.Range excludes 100. When the route below also runs in the same frame,
        // its 0.75 replaces the 0.17.
        if (this.gameObject.transform.name == "Dummy1")
        {
            this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            this.gameObject.GetComponent<Animator>().SetInteger("randomint", Random.Range(0, 100));
        }

        // Dummy1 walks toward point1 and vanishes once "Hittbydog" is 1.
        if (this.gameObject.transform.name == "Dummy1" && PlayerPrefs.GetInt("Hittbydog") == 1 && number == 1)
        {
            // The distance to point1 picks the action. Above 1 unit the body turns part way toward
            // the target and steps along its forward. Below 1 it is deactivated, which stops its
            // Update. At exactly 1 neither branch runs that frame.
            var distn = (point1.position - transform.position).magnitude;
            if (distn > 1f)
            {
                this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                Vector3 direction = point1.position - transform.position;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                // The step follows transform.forward after the partial turn, not the direction
                // vector, so the path curves onto the target instead of going straight.
                transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            if (distn < 1f)
            {
                this.gameObject.SetActive(false);
            }

        }
        // Same idle and route as Dummy1, started only when the key holds 2.
        if (this.gameObject.transform.name == "Dummy2")
        {
            this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            this.gameObject.GetComponent<Animator>().SetInteger("randomint", Random.Range(0, 100));
            if (PlayerPrefs.GetInt("Hittbydog") == 2 && number == 1)
            {
                var distn = (point1.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                    Vector3 direction = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
        // Dummy3 has no random idle value. On key 3 it slides straight toward point2 without
        // turning, and it stays active after arriving.
        if (this.gameObject.transform.name == "Dummy3")
        {
            this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hittbydog") == 3)
            {
                this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                float step = speed * Time.deltaTime;
                // MoveTowards never overshoots, so the last step lands exactly on point2 and later
                // frames leave it there while the key stays 3.
                transform.position = Vector3.MoveTowards(transform.position, point2.position, step);
            }
        }
        // Dummy4 patrols between the two points every frame, whatever the key holds, with
        // randomint held at 0.
        if (this.gameObject.transform.name == "Dummy4")
        {
            if (number2 == 1)
            {
                var distn = (point1.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetInteger("randomint", 0);
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.2f);
                    Vector3 direction = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    // Reaching a point flips the stage, so the next frame heads for the other
                    // point and the patrol repeats without end.
                    number2 = 2;
                }

            }
            else if (number2 == 2)
            {
                var distn = (point2.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetInteger("randomint", 0);
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
                    Vector3 direction = point2.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    number2 = 1;
                }
            }

            // On key 4 this block runs in the same frame as the patrol. Both steer and both add a
            // forward step, and this block's turn is applied last. The run goes to point1, then to
            // point2, and ends deactivated.
            if (PlayerPrefs.GetInt("Hittbydog") == 4)
            {
                if (number == 1)
                {
                    var distn = (point1.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        // The run stage lives in number, separate from the patrol's number2, so
                        // the patrol's turns do not reset the run.
                        number = 2;
                    }

                }
                else if (number == 2)
                {
                    var distn = (point2.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        this.gameObject.SetActive(false);
                    }
                }

            }
        }

        // Dummy5 stands idle with no patrol until key 5, then makes the same two-leg run as Dummy4
        // and is deactivated at point2.
        if (this.gameObject.transform.name == "Dummy5")
        {
            this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hittbydog") == 5)
            {
                if (number == 1)
                {
                    var distn = (point1.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        number = 2;
                    }

                }
                else if (number == 2)
                {
                    var distn = (point2.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
            }
        }

        // Dummy6 mirrors Dummy4: the patrol uses number3 and the knocked-out run uses number, so
        // the patrol's turn at point2 does not send the run back to point1.
        if (this.gameObject.transform.name == "Dummy6")
        {
            if (number3 == 1)
            {
                var distn = (point1.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetInteger("randomint", 0);
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.2f);
                    Vector3 direction = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    number3 = 2;
                }

            }
            else if (number3 == 2)
            {
                var distn = (point2.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetInteger("randomint", 0);
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
                    Vector3 direction = point2.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    number3 = 1;
                }
            }


            if (PlayerPrefs.GetInt("Hittbydog") == 6)
            {
                if (number == 1)
                {
                    var distn = (point1.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        // The run uses runSpeed, 5/60 ≈ 0.083 units per frame at 60 fps, on top of
                        // the patrol's own step.
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        number = 2;
                    }

                }
                else if (number == 2)
                {
                    var distn = (point2.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 direction = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
            }
        }
        // Same idle and single-leg route as Dummy1, started only when the key holds 7.
        if (this.gameObject.transform.name == "Dummy7")
        {
            if (this.gameObject.transform.name == "Dummy7")
            {
                this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
                this.gameObject.GetComponent<Animator>().SetInteger("randomint", Random.Range(0, 100));
            }

            if (PlayerPrefs.GetInt("Hittbydog") == 7 && number == 1)
            {
                var distn = (point1.position - transform.position).magnitude;
                if (distn > 1f)
                {
                    this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                    Vector3 direction = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distn < 1f)
                {
                    this.gameObject.SetActive(false);
                }

            }

        }
        if (this.gameObject.transform.name == "Dummy8")
        {
            if (this.gameObject.transform.name == "Dummy8")
            {
                this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
                this.gameObject.GetComponent<Animator>().SetInteger("randomint", Random.Range(0, 100));
            }
            // On key 8 Dummy8 runs back and forth between the points at runSpeed with animator
            // speed 0.8 and is never deactivated. The key is checked every frame, so it stops once
            // another character writes a different number.
            if (PlayerPrefs.GetInt("Hittbydog") == 8)
            {
                if (number2 == 1)
                {
                    var distn = (point1.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.8f);
                        Vector3 direction = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        number2 = 2;
                    }

                }
                else if (number2 == 2)
                {
                    var distn = (point2.position - transform.position).magnitude;
                    if (distn > 1f)
                    {
                        this.gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        this.gameObject.GetComponent<Animator>().SetFloat("speed", 0.8f);
                        Vector3 direction = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distn < 1f)
                    {
                        number2 = 1;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Runs once per collider entry. Any collider tagged "Hit" counts, so the same object leaving
    /// and entering again adds another hit.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy1")
        {
            counter++;
            // Three entries take counter through 1, 2, 3; the third writes the key and returns
            // counter to 0, so a sixth hit writes the same value again.
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 1);
                counter = 0;
            }
        }

        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy2")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 2);
                counter = 0;
            }
        }

        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy3")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 3);
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy4")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 4);
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy5")
        {
            counter++;

            // Logs each hit count and, after the write, reads the key back to show the stored
            // value.
            Debug.Log(counter);
            if (counter == 3)
            {
                Debug.Log("Prefrence set");
                PlayerPrefs.SetInt("Hittbydog", 5);
                Debug.Log(PlayerPrefs.GetInt("Hittbydog"));
                counter = 0;

            }
        }
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy6")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 6);
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy7")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 7);
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && this.gameObject.transform.tag == "Dummy8")
        {
            counter++;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hittbydog", 8);
                counter = 0;
            }
        }
    }
}
