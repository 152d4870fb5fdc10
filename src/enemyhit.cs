using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dog's health bar; GameUI ends the game when HitUI's fill reaches 0.
/// </summary>
public class enemyhit : MonoBehaviour
{
    public Image HitUI;
}
