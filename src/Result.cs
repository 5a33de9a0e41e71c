/*
 * Fills the end-of-run board. It counts up coins earned, distance, kills and score, saves a new
 * high score and plays its effect, and shows an interstitial ad on every tenth result, otherwise
 * refreshing the banner ad. Its buttons clear all bought items before loading one of two game
 * scenes at random, the menu or the shop.
 */
using UnityEngine;
using System.Collections;

public class Result : MonoBehaviour {

    public tk2dTextMesh highNewScoreText; 
    public tk2dSpriteAnimator effectHightScore;

    public tk2dTextMesh highScoreLabel;
    public tk2dTextMesh coinLabel;
    public tk2dTextMesh distanceLabel;
    public tk2dTextMesh killLabel;

	void Start () {
        // countDie is static, so it counts across results within one app session and resets to 0
        // on the tenth.
        countDie++;
        if (countDie >= 10) {
            countDie = 0;
            AdMobAndroid.displayInterstital();
        } else {
            AdMobAndroid.refreshAd();
        }
        StartCoroutine(ScaleObject());
        int highScore = CryptoPlayerPrefs.GetInt("high_score");
        // Coins earned are the difference from the total saved at run start.
        StartCoroutine(RunText(coinLabel, LevelManager.coin - LevelManager.oldCoin));
        StartCoroutine(RunText(distanceLabel, LevelManager.distance));
        StartCoroutine(RunText(killLabel, LevelManager.kill));
        effectHightScore.renderer.enabled = false;
        // A tie keeps the old record; only a strictly higher score is saved and animated.
        if (LevelManager.score > highScore)
        {
            StartCoroutine(RunText(highScoreLabel, LevelManager.score));
            StartCoroutine(startEffectHightScore());
            CryptoPlayerPrefs.SetInt("high_score", LevelManager.score);
        }
        else
        {
            StartCoroutine(RunText(highScoreLabel, highScore));
        }
        StartCoroutine(RunText(highNewScoreText, LevelManager.score));
    }
    static int countDie = 0;

    void Update () {
    }

    IEnumerator startEffectHightScore()
    {
        yield return new WaitForSeconds(0.7f);
        effectHightScore.renderer.enabled = true;
        StartCoroutine(stopEffectHightScore());
    }

    /// <summary>
    /// Pauses the animation after 0.6 s instead of hiding it.
    /// </summary>
    IEnumerator stopEffectHightScore()
    {
        yield return new WaitForSeconds(0.6f);
        effectHightScore.Pause();
    }

    void RePlay() {
        ResetShop();
        // Random.Range(0, 2) returns 0 or 1, so each game scene is equally likely.
        int position = Random.Range(0,2);
        if (position == 0) {
            Application.LoadLevel("mainGame");
        } else if (position == 1) {
            Application.LoadLevel("mainGame2");
        }
    }

    void GotoMenu() {
        AdMobAndroid.hideBanner(true);
        ResetShop();
        Application.LoadLevel("Home");
    }

    void GotoShop() {
        ResetShop();
        int position = Random.Range(0,2);
        if (position == 0) {
            // The shop's Back button loads this scene name.
            ShopController.sceneBackReturn = "mainGame";
        } else if (position == 1) {
            ShopController.sceneBackReturn = "mainGame2";
        }
        Application.LoadLevel("Shop");
    }

    /// <summary>
    /// Shrinks from 1.2 to 1.0 in five steps of 0.04.
    /// </summary>
    IEnumerator ScaleObject() {
        float scale = 1.2f;
        for (int i=0;i < 5;i++){
            scale -= 0.04f;
            transform.localScale = new Vector3 (scale, scale, scale);
            yield return new WaitForSeconds(0.005f);    
        }
    }

    /// <summary>
    /// Counts through at most 101 values: 40 shows 0 to 40, and 350 shows 250 to 350. Each step
    /// waits at least one frame.
    /// </summary>
    IEnumerator RunText(tk2dTextMesh text, int value){
        if (value <= 100){
            for (int i = 0; i <= value; i++) {
                text.text = i.ToString();
                text.Commit();
                yield return new WaitForSeconds(0.005f);
            }
        }
        else {
            for (int i = value - 100; i <= value; i++) {
                text.text = i.ToString();
                text.Commit();
                yield return new WaitForSeconds(0.005f);
            }
        }
    }

    /// <summary>
    /// Clears items 1 to 4 so they do not carry into the next run.
    /// </summary>
    private void ResetShop() {
        CryptoPlayerPrefs.SetInt("item1", 0);
        CryptoPlayerPrefs.SetInt("item2", 0);
        CryptoPlayerPrefs.SetInt("item3", 0);
        CryptoPlayerPrefs.SetInt("item4", 0);
    }
}
