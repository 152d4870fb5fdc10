using UnityEngine;

/// <summary>
/// Player choice screen; BIKEIndex is the chosen player, which picks the joystick to show.
/// </summary>
public class PlayerSelection_Script : MonoBehaviour
{
    public static int BIKEIndex;
}
