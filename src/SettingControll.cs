/*
 * Settings screen: on its first Update it sets both sliders from the saved volumeMusic and
 * volumeSFX. Every frame after that it copies the slider values into MusicManager.volume and
 * AudioManager.volume.
 */
using UnityEngine;

public class SettingControll : MonoBehaviour {
    public tk2dUIScrollbar barMusic;
    public tk2dUIScrollbar barSFX;
    public AudioManager audioManager;
    private bool check;

    void Start() {
        check = true;
    }

	void Update () {
        // Runs once, guarded by check; 0.63 maps a volume of 0 to 1 onto a thumb x of 0 to 0.63,
        // so 0.5 puts the thumb at 0.315.
        if (check) {
            check = false;
            float sfx = PlayerPrefs.GetFloat("volumeSFX") * 0.63f;
            barSFX.thumbTransform.localPosition = new Vector3(sfx, -0.05f, -0.1f);
            barSFX.highlightProgressBar.Value = PlayerPrefs.GetFloat("volumeSFX");
            float music = PlayerPrefs.GetFloat("volumeMusic") * 0.63f;
            barMusic.thumbTransform.localPosition = new Vector3(music, -0.05f, -0.1f);
            barMusic.highlightProgressBar.Value = PlayerPrefs.GetFloat("volumeMusic");
        }
        MusicManager.volume = barMusic.highlightProgressBar.Value;
        AudioManager.volume = barSFX.highlightProgressBar.Value;
    }

    public void Back() {
        audioManager.select();
        // Only clears HomeManager.showSetting; no scene is loaded.
        HomeManager.showSetting = false;
    }

    public void About() {
        audioManager.select();
        Application.LoadLevel("About");
    }

    public void Help() {
        audioManager.select();
        Application.LoadLevel("Help");
    }
}
