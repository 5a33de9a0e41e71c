/*
 * Drives the menu scenes with scripted commands, then checks which scene is loaded, which panels
 * exist and what volumes PlayerPrefs holds. Each test starts with empty PlayerPrefs because of the
 * GameTest constructor.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashFadesToIntroAndPagesGoBackHome()
    {
        Load("Splash");
        // Splash is still showing at 2.9 seconds, with its background more than half faded out;
        // 0.2 seconds later, at 3.1 seconds in all, Intro has loaded.
        Run("wait 2.9");
        Assert.Equal("Splash", Scene);
        Assert.True(Find<SpriteRenderer>("Background").color.a < 0.5f);
        Run("wait 0.2");
        Assert.Equal("Intro", Scene);
        foreach (string page in new[] { "Intro", "About", "Help" })
        {
            Load(page);
            Run("press Back");
            Assert.Equal("Home", Scene);
        }
    }

    [Fact]
    public void HomeOpensGameShopSettingsAboutAndHelp()
    {
        Load("Home");
        Run("wait 0.1", "press Setting", "wait 0.1");
        Assert.NotNull(Object("SettingPanel"));
        Run("press Back", "wait 0.1");
        Assert.Null(Object("SettingPanel"));
        // While the settings panel is closed, About is not an enabled button, so pressing it only
        // writes a message to the captured output.
        Assert.Contains("no enabled button About", Run("press About"));
        Run("press Play");
        Assert.StartsWith("mainGame", Scene);
        Load("Home");
        Run("press Shop", "wait 0.1", "press BackButton");
        Assert.Equal("Home", Scene);
        foreach (string page in new[] { "About", "Help" })
        {
            Load("Home");
            Run("press Setting", "wait 0.1", "press " + page);
            Assert.Equal(page, Scene);
        }
    }

    [Fact]
    public void SettingsBarsStartAtTheSavedVolumesAndSaveNewOnes()
    {
        // Only the music volume is saved beforehand, so the SFX bar starting at 0 shows how an
        // unsaved volume reads.
        PlayerPrefs.SetFloat("volumeMusic", 0.3f);
        Load("Home");
        Run("wait 0.1", "press Setting", "wait 0.1");
        Assert.Equal(0.3f, Find<tk2dUIProgressBar>("MusicBar").Value);
        Assert.Equal(0f, Find<tk2dUIProgressBar>("SFXBar").Value);
        Run("slide music 0.8", "slide sfx 0.5", "wait 0.1");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("volumeMusic"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volumeSFX"));
        // Closing settings plays the select sound at the new SFX volume, 0.5, which shows up in
        // the captured output.
        Assert.Contains("sound select at volume 0.5", Run("press Back"));
        Load("Home");
        Run("wait 0.1", "press Setting", "wait 0.1");
        Assert.Equal(0.5f, Find<tk2dUIProgressBar>("SFXBar").Value);
    }
}
