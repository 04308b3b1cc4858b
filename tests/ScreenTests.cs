/*
 * Tests the mission pages reached from Play and the level screen behind each page. Pages are
 * numbered by position 1 to 8: missionAt gives the scene number for a position, and storyAt gives
 * the prefix of its story label, with index 0 unused. Locks are tested by pressing the locked
 * control, timing the warning, then setting the PlayerPrefs key and checking that the same control
 * now loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
    /// <summary>
    /// For example, position 3 loads scene M5.
    /// </summary>
    static readonly int[] missionAt = { 0, 1, 5, 2, 6, 3, 7, 4, 8 };
    static readonly string[] storyAt = { null, "Dangerous jungle", "It's water now", "Mountainous area", "Water war continues",
        "Jungle enemy camp", "Clouds are every where", "Enemy has occupied you in desert", "Enemy has encircled you in lake" };

    public ScreenTests()
    {
        // Every test starts on position 1 (scene M1) with the Play output cleared.
        Press("playStyle");
        Lines();
    }

    static void ShowsStory(int position)
    {
        // StartsWith lets the label carry more text after the story.
        Assert.Single(Engine.Drawn, d => d.kind == "Label" && d.name.StartsWith(storyAt[position]));
    }

    [Fact]
    public void PagingWalksPositionsThroughTheirMissionsAndStories()
    {
        Assert.False(Shows("previous"));
        ShowsStory(1);
        for (int position = 2; position <= 8; position++)
        {
            Press("next");
            // Sound lines are filtered out. Mission stores the position, not the scene: position 2
            // stores 2 but loads M5.
            Assert.Equal(new[] { "activity indicator", "scene M" + missionAt[position] }, Lines().Where(l => !l.StartsWith("play")));
            Assert.Equal(position, PlayerPrefs.GetInt("Mission"));
            ShowsStory(position);
        }
        Assert.False(Shows("next"));
        for (int position = 7; position >= 1; position--)
        {
            Press("previous");
            Assert.Contains("scene M" + missionAt[position], Lines());
            ShowsStory(position);
        }
        Assert.False(Shows("previous"));
    }

    [Fact]
    public void MissionOnePlaysAndBackGoesToMenu()
    {
        Press("playLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectMission"));
        Assert.Equal(new[] { "play buttonSound", "activity indicator", "scene L1" }, Lines());
        Press("backButton");
        Assert.Contains("scene M1", Lines());
        Press("backButton");
        Assert.Contains("scene mainmenu", Lines());
    }

    /// <summary>
    /// Position n is unlocked by level 5 of the previous position's mission, which is
    /// Level_{missionAt[n-1]}_5; for position 4 that is Level_2_5.
    /// </summary>
    [Theory]
    [InlineData(2, "Level_1_5")]
    [InlineData(3, "Level_5_5")]
    [InlineData(4, "Level_2_5")]
    [InlineData(5, "Level_6_5")]
    [InlineData(6, "Level_3_5")]
    [InlineData(7, "Level_7_5")]
    [InlineData(8, "Level_4_5")]
    public void MissionStaysLockedUntilItsKeyIsSet(int position, string key)
    {
        // Reaching position n takes n-1 presses of next.
        for (int page = 1; page < position; page++)
            Press("next");
        Assert.False(Shows("playLevel"));
        Lines();
        Press("lockedTexture");
        // The warning is still shown at 1.9 seconds and gone by 2.1.
        Engine.Wait(1.9f);
        Assert.True(Shows("Clear Previous Mission!"));
        Engine.Wait(0.2f);
        Assert.False(Shows("Clear Previous Mission!"));
        Assert.DoesNotContain(Lines(), l => l.StartsWith("scene"));

        PlayerPrefs.SetInt(key, 1);
        // This frame lets the page reread the key and draw playLevel.
        Engine.Frame();
        Press("playLevel");
        Assert.Equal(missionAt[position], PlayerPrefs.GetInt("SelectMission"));
        Assert.Contains("scene L" + missionAt[position], Lines());
    }

    [Fact]
    public void LevelOneLoadsTheGame()
    {
        Press("playLevel");
        Lines();
        Press("unlockLevel1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
        // Nothing is drawn in the frame of the press; the Game scene draws on the next frame.
        Assert.Empty(Engine.Drawn);
        Assert.Equal(new[] { "play buttonSound", "scene Game" }, Lines());
        Engine.Frame();
        Assert.True(Shows("Enemy:0/3"));
        Assert.Contains(Engine.Drawn, d => d.name == "59.98");
    }

    [Theory]
    [InlineData(2, 210, 400)]
    [InlineData(3, 275, 590)]
    [InlineData(4, 340, 230)]
    [InlineData(5, 510, 470)]
    [InlineData(6, 610, 220)]
    [InlineData(7, 720, 575)]
    [InlineData(8, 800, 190)]
    public void LevelStaysLockedUntilItsKeyIsSet(int level, float x, float y)
    {
        Press("next");
        // This key unlocks position 2 (scene M5), whose level n stays locked until Level_5_n is
        // set.
        PlayerPrefs.SetInt("Level_1_5", 1);
        Engine.Frame();
        Press("playLevel");
        Engine.Click(x + 46, y + 59);
        Assert.True(Shows("Clear Previous Levels!"));
        Engine.Wait(0.5f);
        Assert.False(Shows("Clear Previous Levels!"));

        PlayerPrefs.SetInt("Level_5_" + level, 1);
        Engine.Frame();
        Assert.True(Shows("unlockLevel" + level));
        Engine.Click(x + 46, y + 59);
        Engine.Frame();
        Assert.Equal(level, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Contains("scene Game", Lines());
    }

    [Fact]
    public void LevelBackReturnsToItsMission()
    {
        // The key is set before paging, so position 2 draws playLevel as soon as it opens.
        PlayerPrefs.SetInt("Level_1_5", 1);
        Press("next");
        Press("playLevel");
        Lines();
        Press("backButton");
        Assert.Contains("scene M5", Lines());
        ShowsStory(2);
    }
}
