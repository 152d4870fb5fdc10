/*
 * Points an objective arrow at the current target while LevelMode is 1 and hides it otherwise.
 * Each frame FollowObjective picks a target from the level and from whether village or city is
 * selected. The arrow turns toward the target only if its tag matches "PissV"/"ShitV" or
 * "PissC"/"ShitC". Once the saved Pissed or Shitted flag is 1, the arrow moves to a second target
 * or hides.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	
/// <summary>
/// Indexed by a fixed number per level case. Village levels read indices 0 to 7 and city levels 8
/// to 15, so city mode needs at least 16 entries.
/// </summary>
public Transform[] target;

	void Start () {	
	
	}
	

	void Update () {
		
		if(PlayerPrefs.GetInt("LevelMode")==1)
		{

		FollowObjective();
		
		}
		else{
		
			// An inactive object gets no more Update calls, so the arrow stays hidden until
			// something reactivates it.
			transform.gameObject.SetActive(false);
			
		}
	}
	
	void FollowObjective()
	{
	
		// The village and city blocks are checked independently, and level values without a case,
		// such as 0, leave the arrow pointing where it last did. If both flags were 1, the city
		// LookAt runs last in the frame.
		if(PlayerPrefs.GetInt("VillageSelected")==1)
		{
		//===========Army Station============//
		
		switch(PlayerPrefs.GetInt("SelectLevel"))
				{
				 
				case 1 :
				
		 			if(target[0].tag=="PissV"){
						transform.LookAt(target[0]);}
			
			
					// On single-objective levels the Pissed flag ends the guidance and deactivates
					// the arrow.
					if(PlayerPrefs.GetInt("Pissed")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
		
				case 2 :
				
		 			if(target[1].tag=="PissV"){
						transform.LookAt(target[1]);}
			
			
					// Two-step level: once Pissed is 1, this LookAt overrides the first in the
					// same frame, and only Shitted hides the arrow.
					if(PlayerPrefs.GetInt("Pissed")==1 && target[2].tag=="ShitV" ){
						transform.LookAt(target[2]);}
			
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
		
				case 3 :
				
		 			if(target[3].tag=="PissV"){
						transform.LookAt(target[3]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
				
				   case 4 :
				
				   // Village levels 4 and 5 have no arrow target.
				   transform.gameObject.SetActive(false);
				  
				break;
				
				
				case 5 :
				
				   transform.gameObject.SetActive(false);
				   
				break;
				
				 
				case 6 :
				
		 			if(target[4].tag=="PissV"){
						transform.LookAt(target[4]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;

				case 7 :
				
		 			if(target[5].tag=="ShitV"){
						transform.LookAt(target[5]);}
			
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
				
				case 8 :
				
		 			if(target[6].tag=="PissV"){
						transform.LookAt(target[6]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1 && target[7].tag=="ShitV")
						{
						transform.LookAt(target[7]);
						}
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
				}
		
		}
		
		
		
		if(PlayerPrefs.GetInt("CitySelected")==1)
		{
			
		//=============Small City==============//
		
		switch(PlayerPrefs.GetInt("SelectLevel"))
		{
		
		case 1 :
				
		 			if(target[8].tag=="PissC"){
						transform.LookAt(target[8]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
		
				case 2 :
				
		 			if(target[9].tag=="PissC"){
						transform.LookAt(target[9]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1 && target[10].tag=="ShitC" ){
						transform.LookAt(target[10]);}
			
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
		
				case 3 :
				
		 			// City levels 3 and 5 have no arrow target.
		 			transform.gameObject.SetActive(false);
					
				break;
				
				case 4 :
				
		 			if(target[11].tag=="ShitC"){
						transform.LookAt(target[11]);}
			
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
				
				case 5 :
				
		 			transform.gameObject.SetActive(false);
					
				break;
				 
				case 6 :
				
		 			if(target[12].tag=="PissC"){
						transform.LookAt(target[12]);}
			
			
					if(PlayerPrefs.GetInt("Pissed")==1 && target[13].tag=="ShitC")
						{
						transform.LookAt(target[13]);
						}
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;

				case 7 :
				
		 			if(target[14].tag=="ShitC"){
						transform.LookAt(target[14]);}
			
			
					if(PlayerPrefs.GetInt("Shitted")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
				
				case 8 :
				
		 			if(target[15].tag=="PissC"){
						transform.LookAt(target[15]);}
			
			
					// Unlike village level 8, city level 8 has only the Pissed step.
					if(PlayerPrefs.GetInt("Pissed")==1)
						{
			
						transform.gameObject.SetActive(false);
			
						}
				break;
		
		}
		
		
		
		
		}
	}
}
