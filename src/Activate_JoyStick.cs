using UnityEngine;

/// <summary>
/// Keeps only the joystick at the selected bike index active.
/// </summary>
public class Activate_JoyStick : MonoBehaviour {

	public GameObject[] joysticks;

    void Start()
	{
		for(int i=0;i<joysticks.Length;i++)
		{
			if(i==PlayerSelection_Script.BIKEIndex)
			{
				joysticks[PlayerSelection_Script.BIKEIndex].SetActive(true);
			}
			else
			{
				joysticks[i].SetActive(false);
			}
		}
	}
}
