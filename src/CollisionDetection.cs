/*
 * Decides what happens when this enemy touches the player or a Destination trigger, choosing the
 * outcome from the saved SelectLevel value. On levels 2 and 4 contact alone removes the enemy,
 * while other levels kill it only if the player's Animation is playing Attack2. Results reach the
 * interface only through GuiController's static flags.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	/// <summary>
	/// Set once the enemy is killed, so the next trigger frames with the player don't run the kill
	/// again.
	/// </summary>
	private bool death ;
	public Animator anim;
	
	public AudioClip enemyDeathSound;
	 

	
	void Start () {
        anim = GetComponent<Animator>();
	}
	void OnTriggerStay (Collider col)
	{	
		if(col.transform.tag == "Player" && death == false)
		{
			if(PlayerPrefs.GetInt("SelectLevel")==2)
            {
				GuiController.missionComplete = true;
				// The enemy goes at the end of this frame, so the sound plays from an object of its own.
				AudioSource.PlayClipAtPoint(enemyDeathSound, transform.position);
				Destroy(gameObject);
			}

			else if(PlayerPrefs.GetInt("SelectLevel")==4)
            {
				// The count is static and shared by all enemies, so the mission completes on the
				// second enemy reached. For example, the first contact makes it 1 and only removes
				// that enemy.
				BombDisposeTimer.noOfDetections++;
				if(gameObject)
				{
					Destroy(gameObject);
				}
				if(BombDisposeTimer.noOfDetections==2)
            	{
					AudioSource.PlayClipAtPoint(enemyDeathSound, transform.position);
					GuiController.missionComplete = true;


				}
			}
			
			else if(col.transform.GetComponent<Animation>().IsPlaying("Attack2"))
			{
				Debug.Log("Killed");

                // Levels 5 to 7 play a legacy Animation clip. Every other level drives the
                // Animator, clearing the other state bools before setting IDleDie.
                if (PlayerPrefs.GetInt("SelectLevel") >= 5 && PlayerPrefs.GetInt("SelectLevel") < 8)
                {
					transform.GetComponent<Animation>().Play("Death");
					Invoke("DeathVoice", 1);

				}
                else
                {
					anim.SetBool("IDleTyping", false);
					anim.SetBool("BombFixing", false);
					anim.SetBool("IDleRun", false);
					anim.SetBool("IDleDie", true);
					Invoke("DeathVoice", 0.5f);

				}

				// Runs after the death animation and voice are scheduled, because it also disables
				// this script and so stops further trigger handling.
				DisableEveryScript();
				GuiController.missionComplete = true;
				death =true;
            }
		}
		
		if(col.transform.tag == "Destination"  )
		{
			GuiController.gameOver = true;
            GuiController.strGameOverReason = "Enemy escaped !";
			Destroy(gameObject);
			
		}
		
	}
	/// <summary>
	/// Turns off the AI with its NavMeshAgent, then each direct child's RaycastEmitter, then this
	/// script, so the dead enemy stops moving and sensing.
	/// </summary>
	void DisableEveryScript()
	{
		if(transform.GetComponent<EnemyAI>())
		{
			transform.GetComponent<EnemyAI>().enabled=false;
			transform.gameObject.GetComponent<NavMeshAgent>().enabled = false;
		}
		
		foreach (Transform child in transform)
		{
			if(child.GetComponent<RaycastEmitter>())
			{
				child.GetComponent<RaycastEmitter>().enabled=false;
			}
		}
		transform.GetComponent<CollisionDetection>().enabled=false;
	}
	
	void DeathVoice()
    {
		GetComponent<AudioSource>().PlayOneShot(enemyDeathSound);
	}
	
}
