using UnityEngine;

/// <summary>
/// Plays the sound effects. One copy is kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource sfxSource;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayAudioSfx(AudioClip clip)
    {
        sfxSource.clip = clip;
        sfxSource.Play();
    }
}
