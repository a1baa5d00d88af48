/*
 * Exercises the start menu and its routes into the game. A plain new Play() opens the menu, while
 * Play.Continue resumes a saved stage and Play with a number prepares one. Tests check the menu
 * screen, the Controls and Credits panels, New Game's opening handover, the stage-to-scene table
 * that Continue uses, Quit, and the menu camera's shots and music fade.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuScreenShowsButtonsCursorTitleColourAndBlend()
    {
        using var play = new Play();
        // One second in, all five buttons, the standard cursor and a half-transparent fade texture
        // are drawn.
        string screen = play.Run("wait 1", "show");
        foreach (string label in new[] { "New Game", "Continue", "Controls", "Credits", "Quit" }) Assert.Contains("gui button " + label, screen);
        Assert.Contains("gui label cursorStandard at", screen);
        Assert.Contains("gui texture fade alpha 0.50", screen);
        Assert.Equal(Play.Get<Menu>("Menu").col, Play.Get<GUIText>("Title").material.color);
    }

    [Theory]
    [InlineData("Controls", "Controls:")]
    [InlineData("Credits", "Thanks for downloading")]
    public void PanelsGoBackToTheMenuWithDone(string button, string text)
    {
        using var play = new Play();
        // Both panels show their text in a box, and Done hides the box and brings the menu buttons
        // back.
        Assert.Contains(text, play.Run("click " + button, "wait 0.1", "show"));
        string menu = play.Run("click Done", "wait 0.1", "show");
        Assert.DoesNotContain("gui box", menu);
        Assert.Contains("gui button New Game", menu);
    }

    [Fact]
    public void NewGameSavesStageOnePlaysTheOpeningAndHandsOverTheRoom()
    {
        using var play = new Play(9);
        // 1.5 s after New Game, "scene 2" is loaded at stage 1 with InventoryCamera active and the
        // fader blocking.
        string covered = play.Run("click New Game", "wait 1.5", "show");
        Assert.Contains("scene 1 \"scene 2\", stage 1", covered);
        Assert.Contains("camera InventoryCamera", covered);
        Assert.Equal("Inventory", Play.Get<PlayerCollisions>("First Person Controller").gameMode);
        Assert.True(Play.Get<OpeningSequence>("Fader").block);
        play.Run("wait 1");
        // One second later the block gives way to the blend.
        Assert.False(Play.Get<OpeningSequence>("Fader").block);
        Assert.True(Play.Get<OpeningSequence>("Fader").blend);
        // After 2.5 s more (five in all) Main Camera is back and examining works normally.
        string room = play.Run("wait 2.5", "point Calendar", "press Fire1", "show");
        Assert.Contains("camera Main Camera", room);
        Assert.DoesNotContain("camera InventoryCamera", room);
        Assert.Contains("This must be several years behind", room);
    }

    [Theory]
    [InlineData(2, "house (intro)")]
    [InlineData(3, "scene 2")]
    [InlineData(7, "house (child)")]
    [InlineData(8, "house (child)")]
    [InlineData(9, "scene 2")]
    [InlineData(10, "scene 2")]
    [InlineData(11, "house (girl)")]
    [InlineData(12, "scene 2")]
    public void ContinueLoadsTheSavedStagesScene(int stage, string scene)
    {
        // Stages 7 and 8 both resume in the boy's house, and the stages with a document or remark
        // resume in "scene 2".
        using var play = Play.Continue(stage);
        Assert.Contains($"\"{scene}\", stage {stage}", play.Run("show"));
    }

    [Fact]
    public void ContinueWithAStageItDoesNotKnowStaysInTheMenu()
    {
        using var play = Play.Continue(4);
        // Stage 4 has no scene in the table, so Continue leaves "menu" loaded.
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        using var play = new Play();
        play.Run("click Quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void MenuCameraCyclesShotsThenZoomsOutAndFadesTheMusic()
    {
        using var play = new Play(3);
        Assert.Equal("MenuSide", Play.Get<Animation>("MenuCamera").lastPlayed);
        // The camera starts on MenuSide and has moved to MenuWindow by 5.1 s.
        play.Run("wait 5.1");
        Assert.Equal("MenuWindow", Play.Get<Animation>("MenuCamera").lastPlayed);
        play.Run("click Continue", "wait 1.5");
        Assert.Equal("MenuZoomOut", Play.Get<Animation>("MenuCamera").lastPlayed);
        float fading = Play.Get<AudioSource>("MenuCamera").volume;
        // 1.5 s after Continue the zoom-out is playing and the music is partway down; 0.3 s later
        // it is lower still.
        Assert.InRange(fading, 0.1f, 0.9f);
        play.Run("wait 0.3");
        Assert.True(Play.Get<AudioSource>("MenuCamera").volume < fading);
    }
}
