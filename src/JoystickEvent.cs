/*
 * Drives a dog model's animation, dust particles and run sound from EasyJoystick events, and
 * pauses that joystick while either of two external static flags is set. OnEnable clears the
 * shared pressed flag and subscribes the move and move-end handlers; OnDisable and OnDestroy
 * remove them. Move events pick a run or walk clip from the joystick axis. Clip names are chosen
 * from the GameObject's name, because each model names its clips differently. Move-end cross-fades
 * back to an idle clip at half speed and hides the dust and sound. Update turns the joystick off
 * and WaitActivate turns it back on five seconds later.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour
{

	/// <summary>
	/// Static, so one value is shared by every instance. It is set true on each move event and
	/// false on move end, and any instance's OnEnable resets it for all of them.
	/// </summary>
	public static bool joyStickPressed;
	/// <summary>
	/// Turned on by the forward-run branch and the centred-axis branch, and off on move end. The
	/// backward and sideways branches leave it as it was.
	/// </summary>
	public GameObject runSound;
	/// <summary>
	/// Must carry an EasyJoystick component, whose isActivated flag Update and WaitActivate switch.
	/// </summary>
	public GameObject Joysticactive;
    public GameObject DustParticle1;
    public GameObject DustParticle2;
    /// <summary>
    /// Plays the Animation component's default clip. It needs an Animation on this same GameObject,
    /// or GetComponent returns null and the call throws.
    /// </summary>
    private void Start()
{
	
        gameObject.GetComponent<Animation>().Play();
}
 
//declaration of the method
void OnEnable() {
        // Cleared before subscribing, so a true value left from before the disable does not carry
        // over.
        joyStickPressed = false;
        // These are static events, so the handlers fire for every EasyJoystick in the scene; that
        // is why both handlers check joystickName.
        EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
}


//and this is how they are unsubscribed
void OnDisable() {
		// The static events would otherwise keep a reference to this component and keep calling it
		// after it is disabled.
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
}
void OnDestroy()
{
		// Removing a handler that is not subscribed does nothing, so repeating this after
		// OnDisable is harmless.
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
}
void On_JoystickMoveEnd(MovingJoystick move)
{
        // Cleared for any joystick's move end, before the name check.
        joyStickPressed = false;
        if (move.joystickName == "Move_Turn_Joystick")
        {
		// A GameObject with none of the four names gets no clip or dust change, but its runSound
		// is still switched off below.
		if(transform.name == "dog GS 1")
        {
		// The state's speed is set before CrossFade, so the idle plays at half rate while it
		// blends in over 0.5 s. Indexing a clip name the Animation lacks returns null and throws
		// here.
		gameObject.GetComponent<Animation>()["idle1"].speed = 0.5f;
		gameObject.GetComponent<Animation>().CrossFade("idle1",0.5f);
            DustParticle1.SetActive(false);
            DustParticle2.SetActive(false);
        }
            if (transform.name == "Dalmatian")
            {
		gameObject.GetComponent<Animation>()["Idled"].speed = 0.5f;
		gameObject.GetComponent<Animation>().CrossFade("Idled",0.5f);
            DustParticle1.SetActive(false);
            DustParticle2.SetActive(false);
        }
            if (transform.name == "Dobermann")
            {
		gameObject.GetComponent<Animation>()["idle1"].speed = 0.5f;
		gameObject.GetComponent<Animation>().CrossFade("idle1",0.5f);
            DustParticle1.SetActive(false);
            DustParticle2.SetActive(false);
        }
            if (transform.name == "Buldog")
            {
		gameObject.GetComponent<Animation>()["Idle"].speed = 0.5f;
		gameObject.GetComponent<Animation>().CrossFade("Idle",0.5f);
            DustParticle1.SetActive(false);
            DustParticle2.SetActive(false);
        }
        // Sits outside the per-model checks, so the sound stops for any model name once this
        // joystick is released.
        runSound.SetActive(false);
        }
	
}
/// <summary>
/// The axis tests run in order: y &gt;= 0.7 runs, otherwise y &lt; 0 walks back, otherwise x &lt; 0
/// or x &gt; 0 walks sideways, and anything left walks in place. For example, axis (0, 0.8) runs,
/// and (0.9, 0.5) fails both y tests and walks sideways with speed (40, 15).
/// </summary>
void On_JoystickMove(MovingJoystick move)
{
        joyStickPressed = true;
		if (move.joystickName == "Move_Turn_Joystick") {
				if (move.joystickAxis.y >= 0.7f) {
						// Forward and backward set the joystick speed to (40, 20), and sideways to
						// (40, 15). The last branch leaves the speed as it is.
						move.joystick.speed = new Vector2 (40f, 20f);
				if (transform.name == "dog GS 1")
                {
                   
                            // Running cross-fades over 1 s at normal rate and turns both dust
                            // emitters on; every other move branch turns them off.
                            gameObject.GetComponent<Animation>()["run"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("run",1f);
                    DustParticle1.SetActive(true);
                    DustParticle2.SetActive(true);
                        
                }
                    if (transform.name == "Dalmatian")
                {
                   
                            gameObject.GetComponent<Animation>()["Run"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Run",1f);
                     DustParticle1.SetActive(true);
                    DustParticle2.SetActive(true);
                       
                }
                    if (transform.name == "Dobermann")
                {
                   
                            gameObject.GetComponent<Animation>()["run"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("run",1f);
                       DustParticle1.SetActive(true);
                    DustParticle2.SetActive(true);
                		}
                    if (transform.name == "Buldog")
                {
                   
                            gameObject.GetComponent<Animation>()["Run"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Run",1f);
                       DustParticle1.SetActive(true);
                    DustParticle2.SetActive(true);
                		}
                runSound.SetActive(true);
            
				} else
                    if (move.joystickAxis.y < 0) {
						move.joystick.speed = new Vector2 (40f, 20f);
				if (transform.name == "dog GS 1")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dalmatian")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dobermann")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Buldog")
                {
                   
                            gameObject.GetComponent<Animation>()["Walk Back"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Walk Back",1f);
                    	DustParticle1.SetActive(false);
                    DustParticle2.SetActive(false);
                		}
				
			} else
				if (move.joystickAxis.x < 0) {
						move.joystick.speed = new Vector2 (40f, 15f);
				if (transform.name == "dog GS 1")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dalmatian")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dobermann")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Buldog")
                {
                   
                            // Buldog plays "Walk Back" even for sideways motion, the same as for
                            // backward.
                            gameObject.GetComponent<Animation>()["Walk Back"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Walk Back",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
				
			} else
                        if (move.joystickAxis.x > 0) {
						move.joystick.speed = new Vector2 (40f, 15f);
				if (transform.name == "dog GS 1")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dalmatian")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dobermann")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Buldog")
                {
                   
                            gameObject.GetComponent<Animation>()["Walk Back"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Walk Back",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
				
			} else {
                if (transform.name == "dog GS 1")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dalmatian")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Dobermann")
                {
                   
                            gameObject.GetComponent<Animation>()["walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                    if (transform.name == "Buldog")
                {
                   
                            gameObject.GetComponent<Animation>()["Walk"].speed = 1f;
                            gameObject.GetComponent<Animation>().CrossFade("Walk",1f);
                    	DustParticle1.SetActive(false);
                    	DustParticle2.SetActive(false);
                		}
                runSound.SetActive(true);
			}
				
		}
	}
    
	void Update()
	{
	// While either flag stays set, this runs every frame; one WaitActivate at a time is queued,
	// 5 s after the first frame that finds a flag set.
	if(myprefabshit.shitting || MyprefebScript.Pissing)
	{
	// Written on every frame that finds a flag set, so the joystick stays off until WaitActivate
	// clears both flags.
	Joysticactive.GetComponent<EasyJoystick>().isActivated = false;
	if(!IsInvoking("WaitActivate"))
	Invoke("WaitActivate",5);
	}
	}
	
	/// <summary>
	/// Turns the joystick back on. It also clears both flags, which stops Update from queuing
	/// another call.
	/// </summary>
	void WaitActivate()
	{
	       Joysticactive.GetComponent<EasyJoystick>().isActivated = true;
	       myprefabshit.shitting = false;
	       MyprefebScript.Pissing = false;
	}
}
