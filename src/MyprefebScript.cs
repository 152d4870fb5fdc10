using UnityEngine;

/// <summary>
/// Pee prefab; Pissing is set while the dog pees, which locks the joystick.
/// </summary>
public class MyprefebScript : MonoBehaviour
{
    public static bool Pissing;
}
