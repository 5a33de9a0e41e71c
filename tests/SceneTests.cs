/*
 * Checks timed behaviour in scenes: how many of each obstacle the spawners have made after 19
 * seconds, the short-lived obstacle effect, texture scrolling and the Shop's pulsing back button.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void SpawnersFollowTheirSchedules()
    {
        Load("mainGame");
        Run("wait 19");
        Assert.Equal(6, Count("base(Clone)"));
        Assert.Equal(3, Count("hole(Clone)"));
        Assert.Equal(2, Count("boom(Clone)"));
        Assert.Equal(1, Count("item(Clone)"));
        Assert.InRange(Count("dog(Clone)"), 2, 3);
        Assert.InRange(Count("enemy(Clone)"), 4, 9);
    }

    [Fact]
    public void EffectsMoveScaleAndScroll()
    {
        StartRun();
        Run("wait 0.3");
        Assert.InRange(Object("ObstacleEffect").transform.localPosition.x, -8f, -6f);
        Run("wait 0.3");
        Assert.Null(Object("ObstacleEffect"));
        // After 0.6 s each texture offset is 0.63 times its layer's speed factor: about 0.233 for
        // the background and 0.063 for the grass.
        Assert.Equal(0.63f * 0.37f, Find<Renderer>("Background").materials[0].GetTextureOffset("_MainTex").x, 0.01f);
        Assert.Equal(0.63f * 0.1f, Find<Renderer>("Grass").materials[0].GetTextureOffset("_MainTex").x, 0.01f);
        PlayerPrefs.SetInt("item1", 1);
        StartRun();
        Run("wait 0.4");
        // With item1 saved, no obstacle effect is present 0.4 s into the run.
        Assert.Null(Object("ObstacleEffect"));

        Load("Shop");
        float min = 1, max = 0;
        for (int i = 0; i < 300; i++)
        {
            Run("wait 0.02");
            float scale = Find<Transform>("BackButton").localScale.x;
            // The first 31 samples, about 0.62 s, are skipped, so min and max cover only the
            // repeating pulse between roughly 0.8 and 0.9.
            if (i > 30) { min = System.Math.Min(min, scale); max = System.Math.Max(max, scale); }
        }
        Assert.InRange(min, 0.78f, 0.81f);
        Assert.InRange(max, 0.89f, 0.92f);
    }
}
