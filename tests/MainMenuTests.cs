/*
 * Drives the main menu scene through SceneTest's helpers and checks what it writes to the device
 * output, what it draws and what it stores in PlayerPrefs. Each test begins on a freshly loaded
 * mainmenu. Tests call Lines() first to throw away the startup output, so later assertions see
 * only what a press produced. Press uses the rect drawn in the last frame, so a style must be
 * visible before it can be pressed.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void OpensWithHelicopterLogoAndButtonsAtRest()
    {
        // With Music unset, startup writes this line; after Music is set to 1 and the scene
        // reloads, it is gone.
        Assert.Contains("play heliCoper", Lines());
        Assert.True(Shows("logo"));
        // The two-second wait in SceneTest lets the buttons finish sliding, so these are their
        // resting heights.
        Assert.Equal(525, Where("playStyle").y);
        foreach (string style in new[] { "musicOnStyle", "soundOnStyle", "moreStyle", "rateStyle" })
            Assert.Equal(585, Where(style).y);

        // A Music value of 1 means music is off, as the music test below shows.
        PlayerPrefs.SetInt("Music", 1);
        Engine.Load("mainmenu");
        Engine.Wait(2);
        Assert.DoesNotContain("play heliCoper", Lines());
        Assert.True(Shows("musicOffStyle"));
    }

    [Fact]
    public void PlayClicksAndOpensMissionScreen()
    {
        Lines();
        Press("playStyle");
        Assert.Equal(new[] { "play buttonSound", "activity indicator", "scene M1" }, Lines());
    }

    [Fact]
    public void MusicOffStopsMusicAndOnStartsIt()
    {
        Lines();
        Press("musicOnStyle");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        // Pressing the on-style turns music off: it stores 1 and stops two sources before the
        // click sound plays.
        Assert.Equal(new[] { "stop Main_Menu", "stop Sound", "play buttonSound" }, Lines());
        Press("musicOffStyle");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(new[] { "play music", "play buttonSound" }, Lines());
    }

    [Fact]
    public void SoundOffSilencesClicksUntilTurnedOn()
    {
        Lines();
        // FX 1 mutes clicks, so pressing rate afterwards produces no click line.
        Press("soundOnStyle");
        Assert.Equal(1, PlayerPrefs.GetInt("FX"));
        Press("rateStyle");
        Assert.DoesNotContain("play buttonSound", Lines());
        Press("soundOffStyle");
        Assert.Equal(0, PlayerPrefs.GetInt("FX"));
        // The click that turns sound back on is already heard.
        Assert.Equal(new[] { "play buttonSound" }, Lines());
    }

    [Fact]
    public void MoreGamesAndRateOpenTheStore()
    {
        Lines();
        Press("moreStyle");
        Press("rateStyle");
        // Both presses are read in one batch, and Contains leaves their order unchecked.
        string[] lines = Lines();
        Assert.Contains("url https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en", lines);
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.mobilegame", lines);
    }

    [Fact]
    public void EscapeQuits()
    {
        Engine.Key(KeyCode.Escape);
        Assert.Contains("quit", Lines());
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void SetPreferencesOpensEveryLevel()
    {
        ((Main_Menu)Object.FindObjectOfType(typeof(Main_Menu))).SetPreferences(1);
        // Only levels 2 to 8 of each mission are checked.
        for (int mission = 1; mission <= 8; mission++)
            for (int level = 2; level <= 8; level++)
                Assert.Equal(1, PlayerPrefs.GetInt("Level_" + mission + "_" + level));
        Press("playStyle");
        Press("playLevel");
        for (int level = 2; level <= 8; level++)
            Assert.True(Shows("unlockLevel" + level));
        Assert.False(Shows("lockLevel"));
    }
}
