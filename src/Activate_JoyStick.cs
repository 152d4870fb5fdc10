using UnityEngine;

/// <summary>
/// Keeps only the joystick at the selected dog index active.
/// </summary>
public class Activate_JoyStick : MonoBehaviour {

	public GameObject[] joysticks;

    void Start()
	{
		for(int i=0;i<joysticks.Length;i++)
		{
			if(i==PlayerSelection_Script.DogIndex)
			{
				joysticks[PlayerSelection_Script.DogIndex].SetActive(true);
			}
			else
			{
				joysticks[i].SetActive(false);
			}
		}
	}
}
