/*
 * Plays mainGame through taps, collisions and waits, then checks LevelManager statics, the
 * character, the scroll value and the text on screen. StartRun leaves the character released and
 * already on the ground. Because the game keeps its state in statics, each assertion reads the
 * values left by the earlier commands of the same test.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void TapReleasesLandingStartsAndSpeedsStepUp()
    {
        Load("mainGame");
        Run("tap");
        // A tap only drops the character under gravity; the game starts once it hits Base.
        Assert.True(Level.character.rigidbody.useGravity);
        Assert.False(LevelManager.startGame);
        Run("hit Base", "wait 2");
        // With no boosts, score tracks distance one to one, and two seconds of running give
        // between 150 and 250.
        Assert.InRange(LevelManager.distance, 150, 250);
        Assert.Equal(LevelManager.distance, LevelManager.score);
        Assert.Equal(LevelManager.score.ToString(), Find<tk2dTextMesh>("Score").text);
        Run("tap");
        Assert.True(Level.character.rigidbody.velocity.y > 0);
        Run("wait 4");
        Assert.True(LevelManager.distance > 500);
        // Six seconds after landing, with distance past 500, obstacle velocity and sc.speed have
        // each risen by five percent: 30 to 31.5, and 0.37 to 0.3885.
        Assert.Equal(30f * 1.05f, LevelManager.obstacleVelocity, 0.001f);
        Assert.Equal(0.37f * 1.05f, sc.speed, 0.001f);
    }

    [Fact]
    public void CrashCostsALifeAndRespawnsAndAnItemAddsOne()
    {
        StartRun();
        Assert.Equal(3, Count("life(Clone)"));
        // A crash removes one life and one life icon, sets sc.speed to 0 and puts the character at
        // 6.22. Scroll is still 0 after 0.6 s and is back at 6.5 by 1.1 s.
        Run("wait 0.5", "hit Enemy");
        Assert.Equal(2, Level.currentLife);
        Assert.Equal(2, Count("life(Clone)"));
        Assert.Equal(0f, sc.speed);
        Assert.Equal(6.22f, Level.characterObj.transform.localPosition.y);
        Run("wait 0.6");
        Assert.Equal(0f, Scroll);
        Run("wait 0.5");
        Assert.Equal(0.37f, sc.speed);
        Assert.Equal(6.5f, Scroll);
        Run("hit Dog");
        Assert.Equal(1, Level.currentLife);
        // Five items taken from one life end at five lives, not six.
        Run("hit Item", "hit Item", "hit Item", "hit Item", "hit Item");
        Assert.Equal(5, Level.currentLife);
        Assert.Equal(5, Count("life(Clone)"));
    }

    [Fact]
    public void GameOverSavesCoinsClearsBoostsAndShowsTheResult()
    {
        PlayerPrefs.SetInt("coin", 7);
        PlayerPrefs.SetInt("item3", 1);
        StartRun();
        // Each crash is followed by 1.2 s so that the next one counts; two crashes leave one life,
        // and the third one kills.
        Run("hit Coin", "hit Enemy", "wait 1.2", "hit Enemy", "wait 1.2");
        string output = Run("hit Enemy");
        Assert.Contains("sound die", output);
        Assert.True(Character.isDie);
        Assert.Equal(0, Count("life(Clone)"));
        Run("wait 1.4");
        // The result board and the coin save both come between 1.4 and 1.6 s after death: 7 saved
        // plus 1 collected gives 8.
        Assert.Null(Object("ResultBoard"));
        Assert.Equal(7, PlayerPrefs.GetInt("coin"));
        Run("wait 0.2");
        Assert.NotNull(Object("ResultBoard"));
        Assert.Equal(0f, Scroll);
        Assert.Equal(8, PlayerPrefs.GetInt("coin"));
        Assert.All(new[] { "item1", "item2", "item3", "item4" }, item => Assert.Equal(0, PlayerPrefs.GetInt(item)));
        Run("press RePlay", "wait 0.1");
        Assert.Equal(0.1f, sc1.speed);
    }

    [Fact]
    public void CoinIsCountedShownAndFillsTheRageBar()
    {
        StartRun();
        Run("hit Coin", "hit Coin");
        Assert.Equal(2, LevelManager.coin);
        Assert.Equal("2", Find<tk2dTextMesh>("Coin").text);
        // Each coin adds 0.02 to the rage bar, so two coins give 0.04.
        Assert.Equal(0.04f, Level.progressBar.Value, 0.0001f);
    }

    [Fact]
    public void FullRageBarGivesRageModeForEightSeconds()
    {
        StartRun();
        Run("wait 0.5");
        // Fifty coins fill the bar to 1.0 without rage mode; the 51st coin turns it on.
        for (int i = 0; i < 50; i++) Run("hit Coin");
        Assert.False(Character.checkRageMode);
        Run("hit Coin");
        Assert.True(Character.checkRageMode);
        Assert.Equal(12.5f, Scroll);
        Assert.Equal(117.56f, LevelManager.obstacleVelocity);
        Assert.Equal(0.2f, Level.pointLight.intensity);
        Assert.NotNull(Object("Flash"));
        Assert.NotNull(Object("rageModeLevel(Clone)"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Base"));
        Run("hit Coin");
        Assert.Equal(1f, Level.progressBar.Value);
        // In rage mode, enemies and dogs count as kills and cost no life.
        Run("hit Enemy", "hit Dog");
        Assert.Equal(2, LevelManager.kill);
        Assert.Equal(3, Level.currentLife);
        // After eight seconds rage mode ends: scroll goes back to 6.5, speeds return to their
        // stepped-up values, the light goes back to 1.5 and the bar is empty.
        Run("wait 8");
        Assert.False(Character.checkRageMode);
        Assert.Equal(6.5f, Scroll);
        Assert.True(LevelManager.distance > 500);
        Assert.Equal(30f * 1.05f, LevelManager.obstacleVelocity, 0.001f);
        Assert.Equal(1.5f, Level.pointLight.intensity);
        Assert.Equal(0f, Level.progressBar.Value);
        // The character stays hidden for a while after rage mode ends and shows again 1.2 s later.
        Assert.False(Level.character.renderer.enabled);
        Run("wait 1.2");
        Assert.True(Level.character.renderer.enabled);
    }

    [Fact]
    public void LevelContactSpawnsALevelAndTheRageLevelInRageMode()
    {
        StartRun();
        Run("hit Level");
        Assert.Single(Engine.Active(), g => g.name.StartsWith("level"));
        // Two hundred more Level contacts are enough to reach level11.
        for (int i = 0; i < 200; i++) Run("hit Level");
        Assert.NotNull(Object("level11(Clone)"));
        PlayerPrefs.SetInt("item1", 1);
        StartRun();
        // With item1 saved, the run starts in rage mode with one rage level, and a Level contact
        // adds another rage level instead of a normal one.
        Assert.Equal(1, Count("rageModeLevel(Clone)"));
        Run("hit Level");
        Assert.Equal(2, Count("rageModeLevel(Clone)"));
        Assert.DoesNotContain(Engine.Active(), g => g.name.StartsWith("level"));
    }
}
