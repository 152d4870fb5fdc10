using UnityEngine;

/// <summary>
/// Plays the menu sounds through this object's AudioSource; Static is the one in the scene.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController Static;
    public AudioClip clickSound;

    void Awake()
    {
        Static = this;
    }

    public void PlayClickSound()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
