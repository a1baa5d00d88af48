/*
 * Exercises the bedroom level, "scene 2", through the Play harness. Most tests resume a saved
 * stage with Play.Continue and drive input with text commands such as point, press, wait and show.
 * They then assert either on the text dump that show returns or on components fetched with
 * Play.Get. Each test owns its session through a using declaration, so nothing carries over
 * between tests.
 */
using UnityEngine;
using Xunit;

public class BedroomTests
{
    [Fact]
    public void ExamineShowsTheRemarkForFourSeconds()
    {
        // Stage 3 resumes in "scene 2", as ContinueLoadsTheSavedStagesScene maps it, so the test
        // starts in the bedroom with Fire1 acting as examine.
        using var play = Play.Continue(3);
        string screen = play.Run("point Calendar", "press Fire1", "show");
        Assert.Contains("text Caption: This must be several years behind. This date....", screen);
        // The standard cursor must still be drawn while the remark is up, so examining does not
        // switch to a document-style view.
        Assert.Contains("gui label cursorStandard", screen);
        // After four more simulated seconds the Caption line is gone from the dump entirely, not
        // just emptied.
        Assert.DoesNotContain("text Caption", play.Run("wait 4", "show"));
    }

    [Fact]
    public void RemarksFollowTheFlagsTagsAndGameOver()
    {
        using var play = Play.Continue(3);
        // Captions, Puzzles and the GUIText all sit on the one object "Caption", so the puzzle
        // flags and the rendered remark live together.
        Captions captions = Play.Get<Captions>("Caption");
        Puzzles puzzles = Play.Get<Puzzles>("Caption");
        GUIText caption = Play.Get<GUIText>("Caption");
        // Calls setMessage and then Update directly, bypassing input; the text is only read after
        // Update because the remark is rendered there.
        string Remark(string item) { captions.setMessage(item); captions.Update(); return caption.text; }
        Assert.StartsWith("It's locked, obviosuly", Remark("chestCase"));
        // At stage 3 the chest gives the locked remark first; clearing chestPulled alone switches
        // it to the other remark.
        puzzles.chestPulled = false;
        Assert.StartsWith("Mmm, if I took the trouble", Remark("chestCase"));
        Assert.Equal("An old metal ruler.", Remark("ruler"));
        Assert.StartsWith("It's the other half of the picture", Remark("Photo (Girl)"));
        Assert.StartsWith("This drawer moves a little", Remark("largeDrawer4"));
        // An item with no remark yields a single space rather than an empty string.
        Assert.Equal(" ", Remark("nothing"));
        // Once gameOver is set, the Letter gets its own line and the Bed gives one of three lines,
        // so the check accepts any of them.
        puzzles.gameOver = true;
        Assert.Equal("I think this has just arrived....", Remark("Letter"));
        Assert.Contains(Remark("Bed"), new[] { "There's nothing left to check \n in here for now...", "I think I should leave now...", "What was that noise coming from \n the entrance?" });
    }

    [Fact]
    public void ReadingShowsTheDocumentUntilTheNextClick()
    {
        using var play = Play.Continue(3);
        // Fire2 reads a document: after one second docText holds the diary, the diary2 texture
        // sits at alpha 0.30 and the docOpen sound has played.
        string document = play.Run("point diary2", "press Fire2", "wait 1", "show");
        Assert.Contains("text docText: May 18th, 2002", document);
        Assert.Contains("gui texture diary2 alpha 0.30", document);
        Assert.Contains("last one-shot docOpen", document);
        Assert.False(Play.Get<PlayerCollisions>("First Person Controller").mouseActive);
        // The next Fire1 closes the document, removes both the text and the texture, and restores
        // gameMode Main without leaving the level.
        string closed = play.Run("press Fire1", "show");
        Assert.DoesNotContain("docText", closed);
        Assert.DoesNotContain("diary2", closed);
        Assert.Equal("Main", Play.Get<PlayerCollisions>("First Person Controller").gameMode);
        Assert.Equal("scene 2", Application.loadedLevelName);
    }

    [Fact]
    public void TheLetterStartsTheRainOneSecondLater()
    {
        using var play = Play.Continue(12);
        // Stage 12 starts with a document already on screen (see
        // StageTwelveShowsTheFinalDocumentLetterAndThump), so a Fire2 comes before pointing at and
        // reading the Letter.
        play.Run("wait 1", "press Fire2", "point Letter", "press Fire2", "wait 0.5");
        Assert.Contains("Meet me tonight at windmill", Play.Get<GUIText>("docText").text);
        // ?. is used because the camera may have no clip yet; 0.5 s after reading, the rain has
        // not started.
        Assert.NotEqual("rain", Play.Get<AudioSource>("Main Camera").clip?.name);
        play.Run("wait 0.6");
        // At 0.5 + 0.6 = 1.1 s the rain is playing, so it starts between 0.5 s and 1.1 s after the
        // Letter is read.
        Assert.Equal("rain", Play.Get<AudioSource>("Main Camera").clip.name);
        Assert.True(Play.Get<AudioSource>("Main Camera").isPlaying);
    }

    [Fact]
    public void RobbiesPhotoOnceReadStartsTheFirstFlashback()
    {
        using var play = new Play();
        // From the menu, New Game plus five seconds reaches the bedroom (1.5 + 1 + 2.5 s in the
        // MenuTests opening). The diary is read and closed before the photo is read.
        play.Run("click New Game", "wait 5", "point diary2", "press Fire2", "press Fire1", "point Photo (Boy)", "press Fire2");
        // Reading the photo after the diary only raises flashOneActivate; the level stays loaded
        // until the photo is closed.
        Assert.True(Play.Get<Puzzles>("Caption").flashOneActivate);
        Assert.Equal("scene 2", Application.loadedLevelName);
        // Closing the photo with Fire1 loads "house (intro)" within 1.1 s and records stage 2.
        Assert.Contains("\"house (intro)\", stage 2", play.Run("press Fire1", "wait 1.1", "show"));
    }

    [Fact]
    public void ADrawerSlidesOpenThenShut()
    {
        using var play = Play.Continue(3);
        play.Run("point largeDrawer1", "press Fire2", "wait 3");
        // After three seconds the first press has slid the drawer to z 3.52, compared to two
        // decimals.
        Assert.Equal(3.52f, GameObject.Find("large-drawer 1").transform.position.z, 2);
        Assert.Equal("drawMove", Play.Get<AudioSource>("First Person Controller").lastOneShot.name);
        play.Run("point largeDrawer1", "press Fire2", "wait 3");
        // A second press brings it back to z 4 within one decimal.
        Assert.Equal(4f, GameObject.Find("large-drawer 1").transform.position.z, 1);
    }

    [Fact]
    public void PickUpFillsTheLowestFreeSlotUntilFull()
    {
        using var play = Play.Continue(9);
        // Slot1 receives the ruler and the ruler object leaves the scene.
        Assert.Contains("Slot: available=False, content=ruler", play.Run("point ruler", "press Fire2", "show Slot1"));
        Assert.Null(GameObject.Find("ruler"));
        play.Run("point glue", "press Fire2", "point paperOne", "press Fire2", "point paperTwo", "press Fire2");
        // After ruler, glue and two papers, the fifth pick-up is refused with INVENTORY FULL and
        // the photo stays in the scene.
        Assert.Contains("INVENTORY FULL", play.Run("point Photo (Girl)", "press Fire2"));
        Assert.NotNull(GameObject.Find("Photo (Girl)"));
        Play.Get<Inventory>("Inventory").removeItem("ruler");
        // Removing the ruler frees Slot1, and the next pick-up lands there rather than after the
        // others.
        Assert.Contains("content=Photo (Girl)", play.Run("press Fire2", "show Slot1"));
    }

    [Fact]
    public void InventoryViewOpensAndGoesBack()
    {
        using var play = Play.Continue(3);
        // Fire3 switches to InventoryCamera; the 0.6 s wait lets both bag animations start.
        string bag = play.Run("press Fire3", "wait 0.6", "show");
        Assert.Contains("camera InventoryCamera", bag);
        Assert.Contains("animation bag: OpenBag", bag);
        Assert.Contains("animation girl: openBag", bag);
        // A second Fire3 returns to Main Camera at once and restores gameMode Main.
        Assert.Contains("camera Main Camera", play.Run("press Fire3", "show"));
        Assert.Equal("Main", Play.Get<PlayerCollisions>("First Person Controller").gameMode);
    }

    [Fact]
    public void EscapePanelHasDoneAndQuitBackToTheMenu()
    {
        using var play = Play.Continue(3);
        Assert.Contains("gui button Quit", play.Run("press Esc", "show"));
        Assert.DoesNotContain("gui button Done", play.Run("click Done", "wait 0.1", "show"));
        // Quit loads scene 0, "menu", and the dump still reports stage 3, so quitting leaves the
        // saved stage unchanged.
        Assert.Contains("scene 0 \"menu\", stage 3", play.Run("press Esc", "click Quit", "wait 1.1", "show"));
    }

    [Fact]
    public void StageThreeRebuildsTheOpenedChest()
    {
        using var play = Play.Continue(3);
        // Stage 3 rebuilds the room as if the chest were already opened: its clip replayed, the
        // key gone, and the photos and ruler retagged.
        Assert.Equal("chestOpen", Play.Get<Animation>("chest").lastPlayed);
        Assert.Equal("Puzzle", GameObject.Find("chestCase").tag);
        Assert.Null(GameObject.Find("smallKey"));
        Assert.Equal("Collectible", GameObject.Find("ruler").tag);
        Assert.Equal("Collectible", GameObject.Find("Photo (Girl)").tag);
        Assert.Equal("Action", GameObject.Find("Photo (Boy)").tag);
    }

    [Fact]
    public void StageNineMakesThePapersCollectibleAndReplacesThePhoto()
    {
        using var play = Play.Continue(9, 8);
        foreach (string item in new[] { "paperOne", "paperTwo", "glue", "ruler" }) Assert.Equal("Collectible", GameObject.Find(item).tag);
        // paperTwo is also moved to layer 9 at stage 9.
        Assert.Equal(9, GameObject.Find("paperTwo").layer);
        Assert.Equal("Static", GameObject.Find("Photo (Boy)").tag);
        Assert.True(Play.Get<Puzzles>("Caption").chestOpened);
    }

    [Fact]
    public void StageTenPutsTheJewelOnTheOpenCase()
    {
        using var play = Play.Continue(10, 8);
        Transform jewel = GameObject.Find("jewel").transform;
        Assert.Equal("caseCover", jewel.parent.name);
        // At stage 10 the jewel is parented to caseCover, placed at JewelPosition's x and mirrored
        // with a local x scale of -0.4.
        Assert.Equal(GameObject.Find("JewelPosition").transform.position.x, jewel.position.x);
        Assert.Equal(-0.4f, jewel.localScale.x);
        Assert.Equal("openCaseCover", Play.Get<Animation>("jewel box").lastPlayed);
        Assert.True(Play.Get<Puzzles>("Caption").casePulled);
        Assert.Equal("Collectible", GameObject.Find("paperOne").tag);
    }

    [Fact]
    public void StageTwelveShowsTheFinalDocumentLetterAndThump()
    {
        using var play = Play.Continue(12);
        // Stage 12 shows the newspaper, removes paperOne, activates the Letter and opens the
        // newspaper text with mouse look off.
        Assert.True(GameObject.Find("newspaper").active);
        Assert.Null(GameObject.Find("paperOne"));
        Assert.True(GameObject.Find("Letter").active);
        Assert.Contains("Victims are all aged between 6 and 9....", Play.Get<GUIText>("docText").text);
        Assert.False(Play.Get<PlayerCollisions>("First Person Controller").mouseActive);
        // About three seconds into the stage a thump plays and the caption points to the entrance.
        string thump = play.Run("wait 3.1", "show");
        Assert.Contains("last one-shot thump", thump);
        Assert.Contains("text Caption: What was that noise coming from \n the entrance?", thump);
    }

    [Fact]
    public void PuzzleResponseGivesOneOfTheRefusals()
    {
        using var play = Play.Continue(3);
        Captions captions = Play.Get<Captions>("Caption");
        // puzzleResponse picks one of three refusals; Update is needed before the text is set.
        captions.puzzleResponse();
        captions.Update();
        Assert.Contains(Play.Get<GUIText>("Caption").text, new[] { "This doesn't work here.", "I don't think this is a good idea.", "I can't use this like that." });
    }
}
