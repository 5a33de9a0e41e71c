using UnityEngine;

/// <summary>
/// Home menu: Play, Shop and Setting. The settings panel is shown while showSetting is true;
/// SettingControll.Back clears it.
/// </summary>
public class HomeManager : MonoBehaviour {

    public static bool showSetting;
    public GameObject settingPanel;
    public AudioManager audioManager;

    void Update () {
        settingPanel.SetActive(showSetting);
    }

    public void Play() {
        audioManager.select();
        // Integer Range excludes the max, so this picks one of the two game scenes.
        int position = Random.Range(0,2);
        if (position == 0) {
            Application.LoadLevel("mainGame");
        } else if (position == 1) {
            Application.LoadLevel("mainGame2");
        }
    }

    public void Shop() {
        audioManager.select();
        ShopController.sceneBackReturn = "Home";
        Application.LoadLevel("Shop");
    }

    public void Setting() {
        audioManager.select();
        showSetting = true;
    }
}
