using UnityEngine;

/// <summary>
/// Plays the sound effects at the SFX volume, saved as "volumeSFX" as MusicManager saves music.
/// </summary>
public class AudioManager : MonoBehaviour {

    public AudioSource audio;
    public static float volume;
    public AudioClip dieSound;
    public AudioClip selectSound;
    public AudioClip popupSound;

    void Start()
    {
        volume = PlayerPrefs.GetFloat("volumeSFX");
        audio.volume = volume;
    }

    void Update () {
        // Writes prefs only when the volume changes, not every frame.
        if (audio.volume != volume)
        {
            audio.volume = volume;
            PlayerPrefs.SetFloat("volumeSFX", volume);
            PlayerPrefs.Save();
        }
    }

    public void MCDie()
    {
        audio.PlayOneShot(dieSound);
    }

    public void select()
    {
        audio.PlayOneShot(selectSound);
    }

    public void popup()
    {
        audio.PlayOneShot(popupSound);
    }
}
