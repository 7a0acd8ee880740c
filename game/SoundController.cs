using UnityEngine;

/// <summary>
/// The gameplay scene's sound sources: the photo click and the button press.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource photoAudioSource;
    public AudioSource ButtonAudioSource;
}
