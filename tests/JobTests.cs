/*
 * Checks each scene's behaviour end to end. Each test starts a scene with Scenes.Start, which
 * resets time, prefs, screen and ad flags, then may change fields, steps frames at 60 a second
 * with Run and asserts on objects found by name. OnEnable and Start run only on the first Step, so
 * values written right after Scenes.Start are already seen by them. Run, Get, Count and Scene are
 * shared with BranchTests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/JOBS.md, through the scenes the example builds.</summary>
public class JobTests
{
    /// <summary>
    /// Runs Math.Round(seconds * 60) frames of 1/60 s, so 0.05 gives 3 frames and 1.4 gives 84.
    /// Time.time moves by the scaled step, so at time scale 0.5 one second of frames advances it by
    /// only 0.5.
    /// </summary>
    internal static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60f); i++) Engine.Step(1f / 60f);
    }

    /// <summary>
    /// Returns the first object with that name in creation order, inactive ones included, or null
    /// if there is none, in which case Get&lt;T&gt; throws. Destroyed objects leave Engine.Objects,
    /// which is how tests see a Destroy.
    /// </summary>
    internal static GameObject Get(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
    internal static T Get<T>(string name) => Get(name).GetComponent<T>();
    internal static int Count(string name) => Engine.Objects.Count(o => o.name == name);
    /// <summary>
    /// The active scene changes only at the end of a Step that follows a LoadScene.
    /// </summary>
    internal static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void SplashShowsBannerFadesOutAndInThenLoadsMenu()
    {
        Scenes.Start(0);
        Screen.orientation = ScreenOrientation.Landscape;
        var logo = Get<Image>("Logo");
        // By 1.4 s the orientation is back to Portrait, the banner is shown and the logo's alpha
        // is below 0.15. By 3.7 s the logo is opaque and Preload is still active. By 4.3 s the
        // menu has loaded.
        Run(1.4f);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal("banner", Advertisement.Banner.shown);
        Assert.True(logo.color.a < 0.15f);
        Run(2.3f);
        Assert.Equal(1f, logo.color.a, 3);
        Assert.Equal("Preload", Scene);
        Run(0.6f);
        Assert.Equal("MenuScene", Scene);
    }

    [Fact]
    public void MenuShowsSavedCoinsFullScreen()
    {
        Scenes.Start(1);
        // Set after Scenes.Start, whose Reset clears prefs, and before the first Step, when the
        // menu's scripts run Start.
        PlayerPrefs.SetInt("TotalCoins", 42);
        Run(0.1f);
        Assert.Equal("  42", Get<Text>("Coins").text);
        Assert.True(Screen.fullScreen);
    }

    [Fact]
    public void MenuSlideMovesUpUntilElementFiveReaches2000()
    {
        Scenes.Start(1);
        // Moved from its built y of 1500 to 1990, which leaves 10 units to slide, so MenuImage0
        // also moves from 0 to 10.
        Get("MenuImage5").transform.position = new Vector3(0f, 1990f, 0f);
        Run(0.1f);
        Get("Menu").SendMessage("button");
        Run(0.5f);
        Assert.Equal(10f, Get("MenuImage0").transform.position.y, 3);
        Assert.Equal(2000f, Get("MenuImage5").transform.position.y, 3);
        Assert.False(Get<moveMenu>("Menu").moveObj);
    }

    [Fact]
    public void RatePageOpensStoreAndEscapeReturnsToMenu()
    {
        Scenes.Start(1);
        Run(0.1f);
        // Output is captured to read the line the Application stub prints for OpenURL, and
        // restored before the asserts.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Get("Rate").SendMessage("button");
        Console.SetOut(console);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
        var rate = Get("Rate");
        Engine.Press(KeyCode.Escape);
        Run(0.05f);
        // Escape reloads the menu, so the world is emptied and rebuilt and Rate is a new object
        // though the scene name is the same.
        Assert.NotSame(rate, Get("Rate"));
        Assert.Equal("MenuScene", Scene);
    }

    [Fact]
    public void TutorialPagesFollowTapsAndButton()
    {
        Scenes.Start(2);
        Run(0.1f);
        Get("Page1").SendMessage("OnMouseDown");
        Assert.True(Get("Page2").activeSelf);
        Assert.False(Get("Page1").activeSelf);
        Assert.False(Get("Hint").activeSelf);
        Get("Page2").SendMessage("button");
        Assert.True(Get("Page3").activeSelf);
        Assert.False(Get("Page2").activeSelf);
    }

    [Fact]
    public void TutorialLoadsNextSceneInBuildOrderAfterSceneTime()
    {
        Scenes.Start(2);
        // 9.9 s is 594 frames and the scene is still Tutorial. 0.2 s more loads Level, index 3 in
        // Scenes.Order.
        Run(9.9f);
        Assert.Equal("Tutorial", Scene);
        Run(0.2f);
        Assert.Equal("Level", Scene);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FirstWaveSpawnsFourThenRaisesLevelWithHalfLife()
    {
        Scenes.Start(3);
        var spawn = Get<LevelSpawn>("levelManager");
        Run(6.8f);
        Assert.Equal(0, spawn.curLevel);
        Assert.Equal(4, Count("Enemy1(Clone)"));
        // The spawn points sit at x -5 and 5, so each copy must be 5 from the centre.
        Assert.All(Engine.Objects.Where(o => o.name == "Enemy1(Clone)"), o => Assert.Equal(5f, Math.Abs(o.transform.position.x)));
        Run(0.4f);
        Assert.Equal(1, spawn.curLevel);
        Assert.Equal("Level:1", Get<Text>("LevelText").text);
        Assert.True(spawn.level.isPlaying);
        Assert.True(Get("HeartText").activeSelf);
        Assert.Equal("+0.5", Get<Text>("HeartText").text);
        Assert.Equal(3.5f, Get<PlayerPowers>("Player").lives);
    }

    [Fact]
    public void LivesBarShowsLivesOverThree()
    {
        Scenes.Start(3);
        Run(0.05f);
        // Set once scripts have started. The bar shows lives / 3, so 1.5 gives 0.5.
        Get<PlayerPowers>("Player").lives = 1.5f;
        Run(0.05f);
        Assert.Equal(0.5f, Get<Image>("Lives").fillAmount, 3);
    }

    [Fact]
    public void PauseAndResumeAddTapsOnceAndClearLava()
    {
        Scenes.Start(3);
        Run(0.1f);
        var button = Get("PauseButton");
        var menu = button.GetComponent<pauseMenu>();
        var player = Get<PlayerPowers>("Player");
        // A scale of 0.5 checks that unpause restores the earlier scale rather than 1. Run counts
        // frames, so the later Run(0.3) advances Time.time by only 0.15 and the menu is still up;
        // by 0.25 it is gone.
        Time.timeScale = 0.5f;
        button.SendMessage("pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Get("PauseMenu").activeSelf && Get("TapBlock").activeSelf);
        Assert.False(button.GetComponent<Button>().enabled);
        // The 3 taps reach tapcounter once; a second pause and unpause leaves it at 3.
        menu.tap = 3;
        Get<TouchingGround>("levelManager").pause = true;
        button.SendMessage("unpause");
        Assert.Equal(0.5f, Time.timeScale);
        Run(0.3f);
        Assert.True(Get("PauseMenu").activeSelf);
        Run(0.2f);
        Assert.False(Get("PauseMenu").activeSelf || Get("TapBlock").activeSelf);
        Assert.Equal(3, player.tapcounter);
        Assert.False(Get<TouchingGround>("levelManager").pause);
        button.SendMessage("pause");
        button.SendMessage("unpause");
        Run(1f);
        Assert.Equal(3, player.tapcounter);
        button.SendMessage("changeScene");
        Run(0.05f);
        Assert.Equal("MenuScene", Scene);
    }

    [Fact]
    public void ContinueOfferShowsTimerWhichRunsOutToDeathScreenWithCoins()
    {
        Scenes.Start(3);
        PlayerPrefs.SetInt("TotalCoins", 10);
        Run(0.05f);
        var player = Get<PlayerPowers>("Player");
        // The 10 saved coins plus these 5 points give 15 once activating the offer leads to the
        // death screen.
        player.points = 5;
        Get("Predeath").SetActive(true);
        Run(0.05f);
        Assert.Equal("DeathScreen", Scene);
        Assert.True(player.ischange);
        Assert.Equal(15, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void ContinueOfferAdFinishedGivesLivesAndStopsTimer()
    {
        Scenes.Start(3);
        Run(0.05f);
        Time.timeScale = 0f;
        Get("PredeathTimer").SetActive(true);
        Get("Predeath").SetActive(true);
        Run(0.05f);
        // The stub's Show reports Finished at once, so the results hold with no Step: time scale
        // 1, 3 lives plus 1.5, the offer hidden and HasDied saved as 1. Level then stays loaded.
        Get("PredeathTimer").SendMessage("ShowAd");
        var player = Get<PlayerPowers>("Player");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(4.5f, player.lives);
        Assert.True(player.explode);
        Assert.False(Get("Predeath").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HasDied"));
        Run(0.5f);
        Assert.Equal("Level", Scene);
    }

    [Fact]
    public void DeathScreenPlaysAnimationAndRestoresTime()
    {
        Scenes.Start(4);
        Time.timeScale = 0f;
        Run(0.05f);
        Assert.True(Get<PlayAnim>("GameOver").anim.isPlaying);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FloatingTextIsBlackTurnedFadesGrowsShrinksAndGoes()
    {
        Scenes.Start(3);
        var points = Get("Points");
        Run(0.1f);
        // At 0.1 s the text is black, partly clear, turned 90 degrees about x and scaled above
        // 1.1. By 0.4 s it is scaled below 1, and by 0.55 s it is destroyed.
        var color = points.GetComponent<TextMesh>().color;
        Assert.Equal((0f, 0f, 0f), (color.r, color.g, color.b));
        Assert.True(color.a < 0.8f);
        Assert.Equal(90f, points.transform.eulerAngles.x, 1);
        Assert.True(points.transform.localScale.y > 1.1f);
        Run(0.3f);
        Assert.True(points.transform.localScale.y < 1f);
        Run(0.15f);
        Assert.Null(Get("Points"));
    }

    [Fact]
    public void CornerAnchorFollowsCamera()
    {
        Scenes.Start(3);
        Get<CFX_Demo_RotateCamera>("Main Camera").enabled = false;
        Run(0.05f);
        var camera = Get<Camera>("Main Camera");
        camera.transform.position = new Vector3(3f, 1f, 0f);
        Run(0.05f);
        // Orbiting is off, so the set position holds. The screen point uses integer division on
        // the 1080 by 1920 screen: 1080 - 54 = 1026 and 96, at depth 5.
        var expected = camera.ScreenToWorldPoint(new Vector3(1080 - 1080 / 20, 1920 / 20, 5f));
        Assert.Equal((expected.x, expected.y, expected.z), (Get("Corner").transform.position.x, Get("Corner").transform.position.y, Get("Corner").transform.position.z));
    }

    [Fact]
    public void TitleColourBlendsToNewRandomColourEachSecond()
    {
        Scenes.Start(1);
        var title = Get<Text>("Title");
        Run(1f);
        var first = title.color;
        Assert.Equal(1f, first.a, 3);
        Assert.NotEqual((1f, 1f, 1f), (first.r, first.g, first.b));
        Run(1f);
        Assert.Equal(1f, title.color.a, 3);
        Assert.NotEqual((first.r, first.g, first.b), (title.color.r, title.color.g, title.color.b));
    }

    [Fact]
    public void OrphanIsDestroyedAfterOneAndAHalfSecondsChildStays()
    {
        Scenes.Start(3);
        var child = new GameObject("Child");
        child.AddComponent<deleteNoParent>();
        child.transform.parent = Get("Player").transform;
        // The scene's Debris has no parent and is gone between 1.45 s and 1.55 s. Child, parented
        // to Player, is still there at 3.55 s.
        Run(1.45f);
        Assert.NotNull(Get("Debris"));
        Run(0.1f);
        Assert.Null(Get("Debris"));
        Run(2f);
        Assert.NotNull(Get("Child"));
    }

    [Fact]
    public void CircleSpinsSpeedDegreesASecondAboutZ()
    {
        Scenes.Start(1);
        Run(0.5f);
        Assert.Equal(45f, Get("Circle").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void TutorialKeepsLandscape()
    {
        Scenes.Start(2);
        Run(0.05f);
        Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
        Screen.orientation = ScreenOrientation.Portrait;
        Run(0.05f);
        Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
    }

    [Fact]
    public void EffectIsDestroyedOnceItsParticlesDie()
    {
        Scenes.Start(3);
        Run(0.9f);
        Assert.NotNull(Get("Explosion"));
        Run(0.7f);
        Assert.Null(Get("Explosion"));
    }

    [Fact]
    public void RingRotatesInItsSpace()
    {
        Scenes.Start(3);
        Run(0.5f);
        // Build sets rotation (0, 90, 0), and after half a second the test expects 45 degrees
        // about y.
        Assert.Equal(45f, Get("Ring").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void ShardFacesBetweenMinAndMax()
    {
        Scenes.Start(3);
        var shard = Get<CFX_Demo_RandomDir>("Shard");
        // Equal min and max remove the randomness. Angles are rounded to two places because the
        // Euler round trip through a quaternion is inexact.
        shard.min = shard.max = new Vector3(10f, 20f, 30f);
        Run(0.05f);
        var angles = shard.transform.eulerAngles;
        Assert.Equal((10f, 20f, 30f), ((float)Math.Round(angles.x, 2), (float)Math.Round(angles.y, 2), (float)Math.Round(angles.z, 2)));
    }

    [Fact]
    public void SparkMovesAlongScaledDirectionPlusBaseWithGravity()
    {
        Scenes.Start(3);
        var spark = Get<CFX_Demo_RandomDirectionTranslate>("Spark");
        (spark.axis, spark.baseDir, spark.gravity) = (Vector3.zero, new Vector3(1f, 0f, 0f), true);
        // The zero axis leaves only the base direction at speed 2, so x reaches 2 in one second
        // while gravity brings y to -9.81.
        Run(1f);
        var p = spark.transform.position;
        Assert.Equal(2f, p.x, 2);
        Assert.Equal(-9.81f, p.y, 2);
    }

    [Fact]
    public void CameraOrbitsPlayerOnlyWhileRotating()
    {
        Scenes.Start(3);
        var camera = Get("Main Camera").transform;
        Run(1f);
        Assert.Equal(-5f, camera.position.x, 1);
        Assert.Equal(5f, camera.position.y, 3);
        // rotating is static and Engine.Reset leaves it alone, so it is set back to true before
        // the assert and later tests see it on even if this one fails.
        CFX_Demo_RotateCamera.rotating = false;
        Run(1f);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(-5f, camera.position.x, 1);
    }

    [Fact]
    public void BoltMovesAlongAxisInItsOwnSpace()
    {
        Scenes.Start(3);
        var bolt = Get("Bolt").transform;
        Run(1f);
        // Speed 2 along the bolt's own z for one second; x stays 0.
        Assert.Equal(2f, bolt.position.z, 2);
        Assert.Equal(0f, bolt.position.x, 3);
    }
}
