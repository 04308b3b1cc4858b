/*
 * Drives the game's scenes frame by frame through Engine and checks what a player would see: the
 * labels, buttons and textures drawn, the saved PlayerPrefs, and the lines printed for sounds, ads
 * and scene loads. PlayLevelOne reaches the game through the menus. StartLevel instead sets
 * SelectMission and SelectLevel and loads Game directly, so every level and mission can be tried.
 * The tests cover the countdown and pause menu, aiming and shooting, the tutorial's order, level
 * completion and its rewards, game over, and the unlocking of the next mission.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// The shoot button's centre: its rectangle starts at 1024 - 150 = 874, 20 and is 130 pixels
    /// wide, giving 939, 85 in screen pixels with y up.
    /// </summary>
    const float shootX = 1024 - 150 + 65, shootY = 85;

    /// <summary>From the menu through mission 1 and level 1 into the game, as a player gets there.</summary>
    static void PlayLevelOne()
    {
        Press("playStyle");
        Press("playLevel");
        Press("unlockLevel1");
        Engine.Frame();
    }

    static void StartLevel(int mission, int level)
    {
        PlayerPrefs.SetInt("SelectMission", mission);
        PlayerPrefs.SetInt("SelectLevel", level);
        Engine.Load("Game");
        // Load only builds the scene; this frame runs its Awake, Start, Update and OnGUI, so the
        // HUD is drawn before anything reads it.
        Engine.Frame();
    }

    static void ShootAllEnemies()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            Object.Destroy(enemy);
        // The enemies are removed without a shot; 1.1 seconds is 66 frames, past the second or so
        // that the completion panel waits.
        Engine.Wait(1.1f);
    }

    static float Timer()
    {
        // The countdown is the last label drawn at x 512, half of the 1024-pixel screen.
        return float.Parse(Engine.Drawn.Last(d => d.kind == "Label" && d.rect.x == 512).name, CultureInfo.InvariantCulture);
    }

    static int Shown(string label)
    {
        return int.Parse(Engine.Drawn.First(d => d.name.StartsWith(label)).name.Substring(label.Length));
    }

    static void Drag(float dx, float dy)
    {
        Engine.TouchScreen(TouchPhase.Began, 300, 300);
        Engine.TouchScreen(TouchPhase.Moved, 300 + dx, 300 + dy);
    }

    [Fact]
    public void HudCountsDownAndPauses()
    {
        PlayLevelOne();
        Assert.Equal(60, Timer(), 1);
        Assert.True(Shows("Enemy:0/3"));
        Assert.Equal(200, Where("health_Bar").width);
        Engine.Wait(1);
        // One second at timeScale 1 is 60 frames of 1/60 s, and precision 1 compares the values to
        // one decimal place.
        Assert.Equal(59, Timer(), 1);

        Lines();
        Press("pauseButton");
        Assert.True(Shows("bgPause"));
        Assert.Equal(new[] { "ad video", "ad incentivized" }, Lines());
        Engine.Wait(1);
        Press("resumeButton");
        Engine.Wait(1);
        // There were two waits but only one more second was lost: the second spent paused is not
        // counted.
        Assert.Equal(58, Timer(), 1);

        Press("pauseButton");
        Press("restartButton");
        Assert.Contains("scene Game", Lines());
        Assert.Equal(60, Timer(), 1);
        Press("pauseButton");
        Press("menuButton");
        Assert.Contains("scene mainmenu", Lines());
        // Time.timeScale is static and outlives the scene, so leaving from the pause menu has to
        // leave it at 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AimingAndShootingCountOnlyHits()
    {
        PlayLevelOne();
        Engine.TouchScreen(TouchPhase.Began, shootX, shootY);
        Engine.Frame();
        Assert.True(Shows("Enemy:1/3"));

        // If each pixel turns the view by Aim's 0.1 degree, this turns 10 degrees, while the enemy
        // at (20, 0, 50) lies about 21.8 degrees right, outside the 3-degree crosshair (60 ×
        // 0.05), so nothing is hit.
        Drag(100, 0);
        Engine.Click(700, 300);
        Engine.Frame();
        Assert.True(Shows("Enemy:1/3"));

        // 118 more pixels make 21.8 degrees in all, onto the second enemy.
        Drag(118, 0);
        Engine.Click(700, 300);
        Engine.Frame();
        Assert.True(Shows("Enemy:2/3"));
    }

    [Fact]
    public void TutorialGoesFromAimToZoomToShoot()
    {
        PlayLevelOne();
        Assert.True(Shows("handMark"));
        Engine.TouchScreen(TouchPhase.Began, 300, 300);
        for (int move = 0; move < 25; move++)
            Engine.TouchScreen(TouchPhase.Moved, 300, 300);
        Assert.Equal(1, PlayerPrefs.GetInt("Aim"));
        Assert.True(Shows("zoomMark"));

        Press("zoomButton");
        Assert.Equal(2, PlayerPrefs.GetInt("Aim"));
        Assert.Equal(1, PlayerPrefs.GetInt("Zoom"));
        Assert.True(((GunHanddle)Object.FindObjectOfType(typeof(GunHanddle))).fieldOfView < 60);
        Assert.True(Shows("shootMark"));

        Engine.TouchScreen(TouchPhase.Began, shootX, shootY);
        Assert.Equal(1, PlayerPrefs.GetInt("Shoot"));
        Engine.Frame();
        Assert.False(Shows("shootMark"));
    }

    [Fact]
    public void ShootingEveryEnemyCompletesTheLevel()
    {
        PlayLevelOne();
        Engine.TouchScreen(TouchPhase.Began, shootX, shootY);
        Drag(218, 0);
        Engine.Click(700, 300);
        // Two drags of about -29.4 degrees of yaw bring the view to -36.9, and 2.3 degrees up,
        // onto the enemy at (-30, 2, 40).
        Drag(-293, 11);
        Drag(-294, 12);
        Engine.Click(700, 300);
        Engine.Wait(0.9f);
        Assert.False(Shows("bgMissionComplete"));
        Engine.Wait(0.2f);
        // The completion panel shows between 0.9 and 1.1 seconds after the last hit.
        Assert.True(Shows("bgMissionComplete"));

        int cash = PlayerPrefs.GetInt("Cash");
        Assert.Equal(200 + 5 * Shown("Remaining Time :"), cash);
        Assert.Equal(1, PlayerPrefs.GetInt("Level_1_2"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
        Assert.False(Shows("Next Mission UnLocked ! "));
        Engine.Wait(1);
        Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));

        Assert.Equal(new[] { "ad incentivized", "ad video" }, Lines().Where(l => l.StartsWith("ad ")));
        Press("nextButton");
        Assert.Contains("scene Game", Lines());
        Assert.Equal(66, Timer(), 1);
        ShootAllEnemies();
        Press("menuButton");
        Assert.Contains("scene mainmenu", Lines());
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGame()
    {
        PlayLevelOne();
        Lines();
        Engine.Wait(60.1f);
        // 60.1 s runs past the 60-second countdown; the death sound comes before both ads.
        Assert.Equal(new[] { "play playerDeathSound", "ad video", "ad incentivized" }, Lines());
        Assert.True(Shows("bgGameOver"));
        Assert.True(Shows("Total Score :0"));

        Press("restartButton");
        Assert.Contains("scene Game", Lines());
        Assert.Equal(1, Time.timeScale);
        Engine.Wait(60.1f);
        Press("menuButton");
        Assert.Contains("scene mainmenu", Lines());
    }

    [Theory]
    [InlineData(1, 60)]
    [InlineData(2, 66)]
    [InlineData(3, 70)]
    [InlineData(4, 80)]
    [InlineData(5, 90)]
    [InlineData(6, 100)]
    [InlineData(7, 111)]
    [InlineData(8, 111)]
    public void EachLevelHasItsTime(int level, float seconds)
    {
        StartLevel(1, level);
        Assert.Equal(seconds, Timer(), 1);
    }

    [Theory]
    [InlineData(1, 200)]
    [InlineData(2, 250)]
    [InlineData(3, 300)]
    [InlineData(4, 300)]
    [InlineData(5, 350)]
    [InlineData(6, 350)]
    [InlineData(7, 350)]
    [InlineData(8, 350)]
    public void EachLevelPaysItsBonus(int level, int bonus)
    {
        PlayerPrefs.SetInt("Cash", 1000);
        StartLevel(1, level);
        ShootAllEnemies();
        Assert.Equal(1000 + bonus + 5 * Shown("Remaining Time :"), PlayerPrefs.GetInt("Cash"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    public void LevelFourUnlocksTheNextMissionUntilCleared(int mission)
    {
        StartLevel(mission, 4);
        ShootAllEnemies();
        // MissionClear_0 followed by the number, such as MissionClear_03, marks a cleared mission;
        // once it is set, clearing level 4 again shows no unlock message.
        Assert.Equal(1, PlayerPrefs.GetInt("Level_" + mission + "_5"));
        Assert.Equal(5, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(Shows("Next Mission UnLocked ! "));

        Press("nextButton");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionClear_0" + mission));
        StartLevel(mission, 4);
        ShootAllEnemies();
        Assert.False(Shows("Next Mission UnLocked ! "));
    }
}
