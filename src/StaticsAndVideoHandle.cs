using UnityEngine;

/// <summary>
/// Values kept between scenes; dogSelection sends the player back to the dog choice.
/// </summary>
public class StaticsAndVideoHandle : MonoBehaviour
{
    public static bool dogSelection;
}
