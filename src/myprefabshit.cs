using UnityEngine;

/// <summary>
/// Poop prefab; shitting is set while the dog poops, which locks the joystick.
/// </summary>
public class myprefabshit : MonoBehaviour
{
    public static bool shitting;
}
