/*
 * Picks the starting animation for the Animator from the saved level. Level 0 runs, levels 1, 3, 7
 * to 9 and 11 set BombFixing, and level 10 sets IDleWalk. Other levels keep the Animator's default
 * states.
 */
using UnityEngine;

public class AnimatorControllers : MonoBehaviour {

public Animator anim;

	void Start () {
		
		// Replaces any Animator assigned in the Inspector with the one on this object.
		anim = GetComponent<Animator>();
	
		if(PlayerPrefs.GetInt("SelectLevel")==0)
		{
		
		anim.SetBool("IDleWalk",false);
		anim.SetBool("IDleRun",true);

		}
		
		if(PlayerPrefs.GetInt("SelectLevel")==1)
		{
		
		anim.SetBool("IDleWalk",false);
		anim.SetBool("BombFixing",true);

		}
		
		if(PlayerPrefs.GetInt("SelectLevel")==3)
		{

		anim.SetBool("IDleWalk",false);
		anim.SetBool("BombFixing",true);

		}
		
if(PlayerPrefs.GetInt("SelectLevel")>=7 && PlayerPrefs.GetInt("SelectLevel")<10)
		{
		
		anim.SetBool("IDleWalk",false);
		anim.SetBool("BombFixing",true);

		}
		
	if(PlayerPrefs.GetInt("SelectLevel")==10)
		{
		
		anim.SetBool("IDleWalk",true);
		}
		
		if(PlayerPrefs.GetInt("SelectLevel")==11)
		{
		
				anim.SetBool("IDleWalk",false);
		anim.SetBool("BombFixing",true);

		}



	}
	

}
