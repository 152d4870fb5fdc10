/*
 * Enabling this object resets the static missionCompleteBonus to zero.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour {

	public static int missionCompleteBonus, timeBonus;

	void OnEnable()
	{
		missionCompleteBonus = 0;
    }

}
