/*
 * Checks single rules directly rather than through play-throughs: rotater spinning, particle
 * bursts, the NextLevel stage table, the save file surviving a restart, drawer clip names and
 * HouseFade.fadeOut. Components are fetched with Play.Get and coroutines are started by hand
 * before the clock is advanced.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void RotaterSpinsByItselfOrFromTheAxes()
    {
        using var play = new Play();
        rotater spinner = Play.Get<rotater>("Spinner");
        Quaternion start = spinner.transform.rotation;
        play.Run("wait 0.5");
        Assert.NotEqual(start, spinner.transform.rotation);
        spinner = Play.Get<rotater>("ManualSpinner");
        start = spinner.transform.rotation;
        play.Run("wait 0.5");
        // ManualSpinner stays still with no input and turns only while the Horizontal axis is
        // held.
        Assert.Equal(start, spinner.transform.rotation);
        Input.Press("Horizontal");
        play.Run("wait 0.5");
        Input.Release("Horizontal");
        Assert.NotEqual(start, spinner.transform.rotation);
    }

    [Fact]
    public void ParticlesAboveBurstEnergyBecomeExplosions()
    {
        using var play = new Play();
        play.Run("wait 0.1");
        Particle[] left = Play.Get<ParticleEmitter>("Sparks").particles;
        // Only particles with energy 5 and 8 remain; the others became two Spark(Clone) objects,
        // one of them at x 15.
        Assert.Equal(new[] { 5f, 8f }, System.Array.ConvertAll(left, p => p.energy));
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Spark(Clone)").Count);
        Assert.NotNull(Engine.objects.Find(o => o.name == "Spark(Clone)" && o.transform.position.x == 15));
    }

    [Theory]
    [InlineData(0, 1, "scene 2")]
    [InlineData(1, 2, "house (intro)")]
    [InlineData(2, 3, "scene 2")]
    [InlineData(3, 8, "house (child)")]
    [InlineData(5, 7, "house (child)")]
    [InlineData(6, 8, "house (child)")]
    [InlineData(7, 9, "scene 2")]
    [InlineData(8, 10, "scene 2")]
    [InlineData(10, 11, "house (girl)")]
    [InlineData(11, 12, "scene 2")]
    [InlineData(13, 1, "scene 2")]
    public void NextLevelSavesTheFollowingStageAndLoadsItsScene(int stage, int next, string scene)
    {
        // NextLevel maps each stage to the next: 3 goes to 8 and 5 to 7, and 13 wraps to 1. Stages
        // 4, 9 and 12 are not exercised here.
        using var play = new Play(stage);
        Levels levels = Play.Get<Levels>("Transitioner");
        levels.StartCoroutine(levels.NextLevel());
        play.Run("wait 1.1");
        // Within 1.1 s the following stage is written to the "SaveGame" key and its scene is
        // loaded.
        Assert.Equal(next, PlayerPrefs.GetInt("SaveGame"));
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void SavedStageSurvivesARestart()
    {
        using var play = new Play();
        Play.Get<Levels>("Transitioner").SaveLevel(9);
        // SaveLevel writes straight to the PlayerPrefs file, so the value exists before any
        // restart.
        Assert.Contains("SaveGame=9", File.ReadAllText(PlayerPrefs.file));
        Host.Start();
        // After Host.Start, Levels reads the saved stage back as currLevel.
        Assert.Equal(9, Play.Get<Levels>("Transitioner").currLevel);
    }

    [Fact]
    public void DrawerNamesItsOpeningClipOnlyForTheFirst()
    {
        using var play = Play.Continue(3);
        Drawer drawer = Play.Get<Drawer>("large-drawer 4");
        Assert.Equal("largedrawer2Open", drawer.getAnimName(0));
        // Only index 0 has an opening clip; other indexes give the string "null".
        Assert.Equal("null", drawer.getAnimName(1));
    }

    [Fact]
    public void HouseFadeOutClearsTheScreen()
    {
        using var play = Play.Continue(8);
        Play.Get<HouseFade>("Fader").fadeOut();
        // Half a second after fadeOut the fade is at alpha 0.50, and by 3.1 s appear is cleared.
        Assert.Contains("gui texture fade alpha 0.50", play.Run("wait 0.5", "show"));
        play.Run("wait 2.6");
        Assert.False(Play.Get<HouseFade>("Fader").appear);
    }
}
