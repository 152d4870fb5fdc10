using UnityEngine;

/// <summary>
/// Player choice screen; DogIndex is the chosen dog, which picks the joystick to show.
/// </summary>
public class PlayerSelection_Script : MonoBehaviour
{
    public static int DogIndex;
}
