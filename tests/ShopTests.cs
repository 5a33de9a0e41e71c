/*
 * Covers buying boosts in the Shop against a coin balance set in PlayerPrefs, each boost's effect
 * on the next run, and the result board's high score and ad output over repeated replays. Coin,
 * item and high score keys set before a scene loads act as the saved state that the scenes read.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ShopConfirmsPaysWarnsAndRemovesBoughtBoosts()
    {
        PlayerPrefs.SetInt("coin", 120);
        Load("Shop");
        Run("wait 0.1");
        Assert.Equal(new[] { "$50", "$200", "$150", "$100" }, new[] { "Cost1", "Cost2", "Cost3", "Cost4" }.Select(c => Find<tk2dTextMesh>(c).text));
        Assert.Equal("$ 120", Find<tk2dTextMesh>("Coin").text);
        // Item2 costs 200, more than the 120 held, so the not-enough-coin warning opens instead of
        // the confirm dialog.
        Run("press BuyItem2", "wait 0.1");
        Assert.NotNull(Object("NotEnoughCoin"));
        Assert.Null(Object("ConfirmBuyItem"));
        Run("press OkButton");
        Assert.Null(Object("NotEnoughCoin"));
        Run("press BuyItem1", "wait 0.1", "press CancelButton", "wait 0.1");
        Assert.Null(Object("ConfirmBuyItem"));
        Assert.Equal(0, PlayerPrefs.GetInt("item1"));
        // Confirming pays 50, leaving 70 of 120, saves item1, blanks its cost and disables its buy
        // button.
        Run("press BuyItem1", "wait 0.1", "press YesButton", "wait 0.1");
        Assert.Equal(70, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("item1"));
        Assert.Equal("", Find<tk2dTextMesh>("Cost1").text);
        Assert.NotNull(Object("SelectBuy1"));
        Assert.Contains("no enabled button BuyItem1", Run("press BuyItem1"));
        Assert.Contains("Next Category", Run("press NextItem", "press PreItem", "press NextCategory", "press PreCategory"));
    }

    [Fact]
    public void BoughtBoostsLastOneRun()
    {
        PlayerPrefs.SetInt("coin", 500);
        Load("Shop");
        // The 500 coins cover all four costs exactly: 50 + 200 + 150 + 100.
        for (int i = 1; i <= 4; i++) Run("wait 0.1", "press BuyItem" + i, "wait 0.1", "press YesButton");
        Load("mainGame");
        Run("wait 0.1");
        // Together the boosts give an extra life, rage mode from the tap, and a score of distance
        // / 10 * 28, so a distance of 200 scores 560.
        Assert.Equal(4, Level.currentLife);
        Assert.Equal(4, Count("life(Clone)"));
        Run("tap");
        Assert.Equal(12.5f, Scroll);
        Assert.True(LevelManager.startGame);
        Run("wait 1");
        Assert.Equal(LevelManager.distance / 10 * 28, LevelManager.score);
        // By 8.5 s rage mode has ended, and a coin then takes the bar from empty to 0.04.
        Run("wait 7.5", "hit Coin");
        Assert.Equal(6.5f, Scroll);
        Assert.Equal(0.04f, Level.progressBar.Value, 0.0001f);
        // Four crashes with no waits between them take only three lives, from 4 down to 1; a
        // further crash after 1.1 s kills.
        Run("hit Enemy", "hit Enemy", "hit Enemy", "hit Enemy");
        Assert.Equal(1, Level.currentLife);
        Assert.False(Character.isDie);
        Run("wait 1.1", "hit Enemy");
        Assert.True(Character.isDie);
    }

    [Fact]
    public void ResultCountsUpSavesHighScoreAndShowsAds()
    {
        PlayerPrefs.SetInt("high_score", 50);
        StartRun();
        // This run's score replaces the saved high score of 50 by the time the result shows.
        Run("wait 1", "hit Coin", "hit Enemy", "hit Enemy", "hit Enemy", "wait 1.6");
        int score = LevelManager.score;
        Assert.Equal(score, PlayerPrefs.GetInt("high_score"));
        Run("wait 2");
        Assert.True(Find<Renderer>("effectHightScore").enabled);
        Assert.Equal(score.ToString(), Find<tk2dTextMesh>("highScoreLabel").text);
        Assert.Equal("1", Find<tk2dTextMesh>("coinLabel").text);
        Assert.Equal(LevelManager.distance.ToString(), Find<tk2dTextMesh>("distanceLabel").text);
        string output = "";
        for (int i = 0; i < 10; i++)
        {
            Run("press RePlay");
            Assert.StartsWith("mainGame", Scene);
            output += Run("tap", "hit Enemy", "hit Enemy", "hit Enemy", "wait 1.6");
        }
        // Ten replays produce one interstitial and nine banner refreshes.
        Assert.Single(Regex.Matches(output, "ad: interstitial"));
        Assert.Equal(9, Regex.Matches(output, "ad: banner refreshed").Count);
        Run("wait 2");
        // The later short runs leave the saved high score and its label unchanged.
        Assert.Equal(score, PlayerPrefs.GetInt("high_score"));
        Assert.Equal(score.ToString(), Find<tk2dTextMesh>("highScoreLabel").text);
        Run("press GotoShop", "wait 0.1", "press BackButton");
        Assert.StartsWith("mainGame", Scene);
        Run("tap", "hit Enemy", "hit Enemy", "hit Enemy", "wait 1.6", "press GotoMenu");
        Assert.Equal("Home", Scene);
    }
}
