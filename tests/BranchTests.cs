/*
 * Drives the Level scene through edge cases: levels from ten on, a second Escape, an ad that is
 * not ready or not watched, and an effect that only deactivates. Each test begins with
 * Scenes.Start, which resets the static engine. It then steps frames with Run from JobTests and
 * finds objects by name with Get and Count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static JobTests;

/// <summary>The rules and branches the jobs rest on.</summary>
public class BranchTests
{
    [Fact]
    public void FromLevelTenEachLevelGivesAWholeLifeAndTheBandAddsKindThree()
    {
        Scenes.Start(3);
        var spawn = Get<LevelSpawn>("levelManager");
        (spawn.curLevel, spawn.startWait, spawn.spawnWait, spawn.waveWait) = (9, 0f, 0.05f, 0f);
        var player = Get<PlayerPowers>("Player");
        // Starting at level 9 with no start or wave wait reaches the next levels quickly. Each
        // loop stops at 5000 frames, so a stall fails the asserts instead of hanging.
        for (int i = 0; i < 5000 && spawn.curLevel < 10; i++) Engine.Step(1f / 60f);
        Assert.Equal(4f, player.lives);
        Assert.Equal(0, Count("Enemy3(Clone)"));
        for (int i = 0; i < 5000 && spawn.curLevel < 11; i++) Engine.Step(1f / 60f);
        Assert.Equal(5f, player.lives);
        Assert.Equal("+1", Get<UnityEngine.UI.Text>("HeartText").text);
        Assert.Equal(7, Count("Enemy3(Clone)"));
        Assert.Equal(0, Count("Enemy4(Clone)"));
    }

    [Fact]
    public void EscapePausesOnlyWhileTheMenuIsHidden()
    {
        Scenes.Start(3);
        Run(0.1f);
        Engine.Press(KeyCode.Escape);
        Run(0.05f);
        Assert.Equal(0f, Time.timeScale);
        Engine.Press(KeyCode.Escape);
        Run(0.05f);
        Get("PauseButton").SendMessage("unpause");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ShowAdWithNoAdReadyDoesNothing()
    {
        Scenes.Start(3);
        // With time scale 0, Run still calls Update each frame but Time.time stays put, so no
        // WaitForSeconds can finish.
        Time.timeScale = 0f;
        Get("PredeathTimer").SetActive(true);
        Run(0.05f);
        Advertisement.ready = false;
        Get("PredeathTimer").SendMessage("ShowAd");
        Assert.False(Get<predeathTimer>("PredeathTimer").notPressed);
        Assert.Equal(3f, Get<PlayerPowers>("Player").lives);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AdNotWatchedLoadsDeathScreenWithCoins(ShowResult result)
    {
        Scenes.Start(3);
        Time.timeScale = 0f;
        Get("PredeathTimer").SetActive(true);
        Run(0.05f);
        Get<PlayerPowers>("Player").points = 5;
        // Called directly because the stub's Advertisement.Show always reports Finished. The
        // asserted scene change can only show after a Step.
        Get<predeathTimer>("PredeathTimer").HandleAdResult(result);
        Run(0.05f);
        Assert.Equal("DeathScreen", Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void OnlyDeactivateWaitsForChildParticlesAndChecksAgainAfterEnable()
    {
        Scenes.Start(3);
        var effect = new GameObject("Effect");
        effect.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        var child = new GameObject("Sparks");
        child.AddComponent<ParticleSystem>().duration = 2f;
        child.transform.parent = effect.transform;
        // The child's particles live 2 s from its creation. The effect is active at 1.9 s and is
        // inactive, but not destroyed, by 2.5 s. Once re-enabled, it goes inactive again within
        // 0.6 s.
        Run(1.9f);
        Assert.True(effect.activeSelf);
        Run(0.6f);
        Assert.False(effect.activeSelf);
        Assert.Contains(effect, Engine.Objects);
        effect.SetActive(true);
        Run(0.6f);
        Assert.False(effect.activeSelf);
    }
}
