/*
 * Keeps the music AudioSource volume equal to the static volume, which the settings screen writes;
 * any change is applied and saved to volumeMusic on the next frame.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public AudioSource audio;
    public static float volume;
	
	void Awake () {

	}

    void Start()
    {
        volume = PlayerPrefs.GetFloat("volumeMusic");
        audio.volume = volume;
    }
	// Update is called once per frame
	void Update () {
        if (audio.volume != volume)
        {
            audio.volume = volume;
            PlayerPrefs.SetFloat("volumeMusic", volume);
            PlayerPrefs.Save();
        }
    }
}
