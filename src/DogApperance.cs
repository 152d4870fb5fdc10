using UnityEngine;

/// <summary>
/// Dog appearance screen; CamCheck sends the free-mode camera to a CamLook point.
/// </summary>
public class DogApperance : MonoBehaviour
{
    public static bool CamCheck;
}
