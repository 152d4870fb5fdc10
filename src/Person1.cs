/*
 * Moves scripted figures along waypoint routes and sends one off on a flee route after it is
 * struck three times, with one component shared by all of them. Update calls PersonControl every
 * frame, which picks its behaviour by the GameObject's name. OnTriggerEnter counts entries from
 * colliders tagged "Hit" and picks its branch by the GameObject's tag, so a figure needs a
 * matching name and tag. The two halves meet only through PlayerPrefs: the third hit stores the
 * figure's index under "Hitebydog" and adds one to "Hitted". The movement code polls that index
 * each frame to switch the matching figure into its flee route, and several routes end by
 * deactivating the GameObject.
 */
using UnityEngine;


public class Person1 : MonoBehaviour
{

    Animator anim;
    /// <summary>
    /// Hits from "Hit"-tagged colliders on this instance since its last third hit. It goes 0, 1, 2
    /// and back to 0 on the third, and it is not cleared when another figure's hit changes the
    /// shared flag.
    /// </summary>
    int counter = 0;

    /// <summary>
    /// Waypoints assigned in the Inspector. Person1, 4, 5, 6 and 8 steer between both of them,
    /// while Person2, 3 and 7 only move straight to point2 once flagged. Any figure whose branch
    /// reads one of these needs it assigned.
    /// </summary>
    public Transform point1;
    public Transform point2;

    /// <summary>
    /// Units per second for the MoveTowards runs of Person2, 3 and 7. At 50 frames per second the
    /// step is 5 × 0.02 = 0.1 units, and MoveTowards never carries the figure past point2.
    /// </summary>
    float speed = 5f;
    /// <summary>
    /// Leg selectors, where 1 means heading to point1 and 2 means heading to point2. number serves
    /// Person1, 4 and 5, number3 serves Person6 and number2 serves Person8. Only the literals 1f
    /// and 2f are ever assigned, so the exact == comparisons hold.
    /// </summary>
    float number=1, number2=1, number3=1;
    /// <summary>
    /// moveSpeed drives the steering legs of Person1, 4 and 5 and Person8's patrol. runSpeed drives
    /// Person6 and Person8's flagged legs. Both are scaled by Time.deltaTime, so at 3 units per
    /// second a 60 fps frame advances 0.05 units.
    /// </summary>
    float moveSpeed = 3f;
    float runSpeed = 5f;
    private float rotationSpeed = 3f; // speed to rotate the gameObject


    // Use this for initialization
    void Start()
    {

        // Clears the flagged index, so GetInt returns its default 0 and no figure starts out
        // fleeing. "Hitted" is left alone and keeps growing across runs, since PlayerPrefs
        // persist. Every instance does this in its own Start, so a figure first enabled later
        // would clear a flag that is already set.
        PlayerPrefs.DeleteKey("Hitebydog");

    }

    // Update is called once per frame
    void Update()
    {

        PersonControl();
       

    }

    /// <summary>
    /// Runs one frame of movement. The name checks are separate ifs, not else-ifs, so several
    /// blocks can act on one figure in the same frame. Person1's patrol and flee blocks, Person7's
    /// forward walk and run, and Person8's patrol and flagged blocks all execute together when the
    /// flag matches.
    /// </summary>
    void PersonControl()
    {

        if (gameObject.transform.name == "Person1")
        {
            if (number == 1)
            {
                // A leg ends only when the distance drops below 1, and at exactly 1 neither the
                // move nor the switch runs. While the distance is above 1 the direction vector is
                // never zero, so LookRotation always gets a usable input.
                float distance1 = (point1.position - transform.position).magnitude;
                if (distance1 > 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.25f);
                    
                    Vector3 relativePos = point1.position - transform.position;
                    // Slerp covers rotationSpeed × deltaTime of the remaining turn each frame,
                    // about 3 × 0.016 ≈ 0.05 at 60 fps, so the heading eases toward the waypoint
                    // instead of snapping.
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);

                    // The step follows the current facing, not the direction to the waypoint, so
                    // the path curves while the turn catches up.
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;

                }
            if(distance1<1)
                {
                    // Switches to the point2 leg, and the point2 leg switches back to this one.
                    // Together they make an endless patrol between the two points.
                    number = 2f;
                }

        }
            else if (number == 2)
            {

                float distance2 = (point2.position - transform.position).magnitude;
                if (distance2 > 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.2f);
                    
                    Vector3 relativePos = point2.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                       
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;

                }
                if (distance2 < 1)
                {
                    number = 1f;
                }

            }
        }

        // "Hitebydog" holds only the figure most recently hit three times. When another figure is
        // hit three times, this branch stops matching. Only Person1 flees here.
        if (gameObject.transform.name == "Person1" && PlayerPrefs.GetInt("Hitebydog") == 1)
        {

            // This block runs after the patrol block in the same frame and shares number with it,
            // so it only acts while number is still 1 once that block is done. Its distance is
            // measured after the patrol step has moved the figure. If that distance is under 1,
            // Person1 is hidden instead of stepping again.
            if (number == 1)
            {
                float distance1 = (point1.position - transform.position).magnitude;
                if (distance1 > 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                    
                    Vector3 relativePos = point1.position- transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                  
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;

                }

                if (distance1 < 1)
                {
                    // Deactivating stops Update, so the figure makes no further moves, and nothing
                    // in this component re-enables it.
                    gameObject.SetActive(false);
                }

            }
           
        }

        if (gameObject.transform.name == "Person2")
        {
            // Written every frame as the idle animation value. While Person2 is flagged it is
            // overwritten with 0.8 in the same frame.
            gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hitebydog")==2)
            {
                gameObject.GetComponent<Animator>().SetTrigger("Walk");
                gameObject.GetComponent<Animator>().SetFloat("speed", 0.8f);
                float step = speed * Time.deltaTime;
                // Moves in a straight line to point2 without turning, and the figure stays active
                // once it arrives.
                transform.position = Vector3.MoveTowards(transform.position, point2.position, step);
            }
           

        }

        if (gameObject.transform.name == "Person3")
        {

            gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hitebydog") == 3)
            {
                gameObject.GetComponent<Animator>().SetTrigger("Walk");
                gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                float step = speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, point2.position, step);
            }
           
        }
        if (gameObject.transform.name == "Person4")
        {
            // Person4 stands still until flagged, then runs its two legs once: to point1, then to
            // point2, then it deactivates. Unlike Person1, it never goes back to the point1 leg.
            gameObject.GetComponent<Animator>().SetFloat("speed", 0.2f);
            if (PlayerPrefs.GetInt("Hitebydog") == 4)
            {
                if (number == 1)
                {
                    float distance2 = (point1.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point1.position- transform.position ;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                       
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    
                    if (distance2 < 1)
                    {
                        number = 2f;
                    }
                }
                else if(number == 2)
                {
                    float distance2 = (point2.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                       
                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distance2 < 1)
                    {
                        gameObject.SetActive(false);

                    }

                }

               
            }


        }
        // Same one-way run as Person4, also using number and moveSpeed.
        if (gameObject.transform.name == "Person5") {
            gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hitebydog") == 5) {
                if (number == 1) {
                    float distance2 = (point1.position - transform.position).magnitude;
                    if (distance2 > 1) {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);

                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }

                    if (distance2 < 1) {
                        number = 2f;
                    }
                } else if (number == 2) {
                    float distance2 = (point2.position - transform.position).magnitude;
                    if (distance2 > 1) {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);

                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                    }
                    if (distance2 < 1) {
                        gameObject.SetActive(false);

                    }

                }


            }


        }

        if (gameObject.transform.name == "Person6")
        {
            gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
            if (PlayerPrefs.GetInt("Hitebydog") == 6)
            {
                // Person6 keeps its own selector, number3, and moves at runSpeed. That makes the
                // same two-leg run 5/3 as fast as Person4's.
                if (number3 == 1)
                {
                    float distance2 = (point1.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);

                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }

                    if (distance2 < 1)
                    {
                        number3 = 2f;
                    }
                }
                else if (number3 == 2)
                {
                    float distance2 = (point2.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                        Vector3 relativePos = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);

                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distance2 < 1)
                    {
                        gameObject.SetActive(false);

                    }

                }


            }


        }

        if (gameObject.transform.name == "Person7")
        {
            gameObject.GetComponent<Animator>().SetTrigger("Walk");
            gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);

            // Translate defaults to local space, so Person7 walks 2 units per second along its own
            // forward axis every frame, flagged or not.
            transform.Translate(Vector3.forward * 2f * Time.deltaTime);

            if (PlayerPrefs.GetInt("Hitebydog") == 7)
            {
                gameObject.GetComponent<Animator>().SetTrigger("Walk");
                gameObject.GetComponent<Animator>().SetFloat("speed", 0.75f);
                float step = speed * Time.deltaTime;
                // When flagged, a MoveTowards step of up to 0.1 units per 50 fps frame is added on
                // top of the forward walk. Person7 never stops and never deactivates.
                transform.position = Vector3.MoveTowards(transform.position, point2.position, step);
            }
        }

        if (gameObject.transform.name == "Person8")
        {
            // Person8 patrols with number2 whether or not any figure is flagged.
            if (number2 == 1)
            {
                float distance2 = (point1.position - transform.position).magnitude;
                if (distance2 > 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.2f);
                    
                    Vector3 relativePos = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                   
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance2 < 1)
                {
                    number2 = 2f;
                }
            }else if(number2 == 2)
            {
                float distance2 = (point2.position - transform.position).magnitude;
                if (distance2 > 1)
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Walk");
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.17f);
                    
                    Vector3 relativePos = point2.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                    
                    transform.position += transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance2 < 1)
                {
                    number2 = 1f;
                }
            }
            // When flagged, this block runs after the patrol in the same frame and shares number2
            // with it. A frame in which both blocks move adds a moveSpeed step and a runSpeed
            // step, 3 + 5 = 8 units per second along the facing. The loop never ends in
            // deactivation.
            if (PlayerPrefs.GetInt("Hitebydog") == 8)
            {
                if (number2 == 1)
                {
                    float distance2 = (point1.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.8f);
                        Vector3 relativePos = point1.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distance2 < 1)
                    {
                        number2 = 2f;
                    }
                }
                else if (number2 == 2)
                {
                    float distance2 = (point2.position - transform.position).magnitude;
                    if (distance2 > 1)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("Walk");
                        gameObject.GetComponent<Animator>().SetFloat("speed", 0.8f);
                        Vector3 relativePos = point2.position - transform.position;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
                        transform.position += transform.forward * runSpeed * Time.deltaTime;
                    }
                    if (distance2 < 1)
                    {
                        number2 = 1f;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Counts entries from colliders tagged "Hit". The branch is chosen by this GameObject's tag,
    /// not its name, and only one tag can match, so each entry is counted once.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person1")
        {
            counter += 1;
            // GetInt returns 0 for a missing "Hitted", so the first completed hit sets the total
            // to 1. The counter then restarts, so a sixth hit flags the same figure again and adds
            // to the total a second time.
            if (counter == 3)
            {
                
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 1);
               counter = 0;
            }
        }

        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person2")
        {
            counter += 1;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 2);
                
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person3")
        {
            counter += 1;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 3);
                
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person4")
        {
            counter += 1;
            if (counter == 3)
            {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 4);
                 counter = 0;
           
            }
        }
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person5") {
            counter += 1;
            // Logs the running count and the stored flag for Person5 only; the other branches do
            // the same work without logging.
            Debug.Log(counter);
            if (counter == 3) {
                Debug.Log("Prefrence set");
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 5);
                Debug.Log(PlayerPrefs.GetInt("Hitebydog"));
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person6") {
            counter += 1;
            if (counter == 3) {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 6);
              
                counter = 0;
            }
        }
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person7") {
            counter += 1;
            if (counter == 3) {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 7);
                counter = 0;
            }
        }
        // Person8's branch works like the others. Its index 8 also puts Person8's movement code
        // into its faster flagged loop.
        if (col.transform.tag == "Hit" && gameObject.transform.tag == "Person8") {
            counter += 1;
            if (counter == 3) {
                PlayerPrefs.SetInt("Hitted", (PlayerPrefs.GetInt("Hitted") + 1));
                PlayerPrefs.SetInt("Hitebydog", 8);
               counter = 0;
            
            }
           
        }

    }
}
