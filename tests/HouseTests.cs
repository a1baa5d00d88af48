/*
 * Exercises the house levels: "house (intro)" at stage 2, "house (child)" at stages 7 and 8, and
 * "house (girl)" at stage 11. Tests resume a stage with Play.Continue, drive input by command text
 * and read components with Play.Get. Together they cover the intro cutscene and its fader, camera
 * zones, per-house remarks, scripted actions, key doors, hints, both house endings, and lamp and
 * audio effects. The boy's house at stage 8 is the default setting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HouseTests
{
    [Fact]
    public void IntroCutsceneCaptionsHideThenRestoreTheTorchAndGoToStageThree()
    {
        using var play = Play.Continue(2, 3.5f);
        FlashBackSequence flashBack = Play.Get<FlashBackSequence>("FlashBack");
        // The intro runs on CutsceneCamera with the girl's torch hidden at alpha 0.
        string screen = play.Run("show");
        Assert.Contains("camera CutsceneCamera", screen);
        Assert.Contains("text Caption: Robbie: 'So, all the missing visitors", screen);
        Assert.Equal(0, flashBack.girlTorch.color.a);
        Assert.Contains("D: 'Please promise me", play.Run("wait 29", "show"));
        // About 29 + 11.8 s into the scene the torch and flare return to full alpha and HouseFade
        // starts fading.
        play.Run("wait 11.8");
        Assert.Equal(1, flashBack.girlTorch.color.a);
        Assert.Equal(1, flashBack.girlFlare.color.a);
        Assert.True(Play.Get<HouseFade>("Fader").fade);
        // One second after the fade begins, "scene 2" is loaded with stage 3 recorded.
        Assert.Contains("\"scene 2\", stage 3", play.Run("wait 1", "show"));
    }

    [Theory]
    [InlineData(8, "child", "childIntro")]
    [InlineData(11, "girl", "girlIntro")]
    public void HouseIntroCoversTheScreenThenFadesInWhileTheChildPlays(int stage, string actor, string clip)
    {
        // Runs once for the boy's house (stage 8, "child") and once for the girl's (stage 11,
        // "girl").
        using var play = Play.Continue(stage, 2.5f);
        HouseFade fader = Play.Get<HouseFade>("Fader");
        Assert.True(fader.obscure);
        Assert.Equal(clip, Play.Get<Animation>(actor).lastPlayed);
        play.Run("wait 1");
        // Within one second the fader stops obscuring and starts its fade-in, while the child's
        // intro clip is already running.
        Assert.False(fader.obscure);
        Assert.True(fader.begin);
    }

    [Fact]
    public void StageElevenShowsTheGirlsTorch()
    {
        using var play = Play.Continue(11);
        Assert.Equal(1, Play.Get<HousePuzzles>("House").girlTorch.color.a);
        // At stage 11 HouseCaptions.gameMode is "girl", the value other tests switch to reach
        // girl-house behaviour.
        Assert.Equal("girl", Play.Get<HouseCaptions>("Caption").gameMode);
    }

    [Fact]
    public void CameraZonePutsTheMainCameraAtItsAngle()
    {
        using var play = Play.Continue(8);
        play.Run("walk CameraSpot33");
        Vector3 angle = GameObject.Find("CameraSpot33").transform.Find("CamAngle").position;
        // Walking into the zone moves Main Camera to the zone's CamAngle child.
        Assert.Equal(angle.z, GameObject.Find("Main Camera").transform.position.z);
        GameObject.Find("Main Camera").transform.position = Vector3.zero;
        play.Run("wait 0.1");
        // After the camera is moved away, 0.1 s is enough for the zone to put it back, so the
        // position is reapplied while the player stays inside.
        Assert.Equal(angle.z, GameObject.Find("Main Camera").transform.position.z);
    }

    [Fact]
    public void ExamineGivesTheRemarkOfThisHouseForFourSeconds()
    {
        using var boy = Play.Continue(8);
        Assert.Contains("text Caption: I think there is just rubbish on the table.", boy.Run("point table", "press Fire1", "show"));
        Assert.DoesNotContain("text Caption", boy.Run("wait 4.1", "show"));
        // setDocument fills docText directly, with no input or fade.
        Play.Get<HouseCaptions>("Caption").setDocument("diary");
        Assert.StartsWith("July 24th, 2001", Play.Get<GUIText>("docText").text);
        // The boy's session is closed before the girl's house session starts.
        boy.Dispose();
        using var girl = Play.Continue(11);
        // The same "table" object gives a different remark in the girl's house, so remarks are
        // chosen per house.
        Assert.Contains("text Caption: Old bottles and rotting food", girl.Run("point table", "press Fire1", "show"));
    }

    [Fact]
    public void ActionPlaysItsSoundFadesMovesThePlayerAndFadesBack()
    {
        using var play = Play.Continue(8);
        // DoorHole plays the stairs sound and reaches a fully opaque fade within one second.
        string fade = play.Run("point DoorHole", "press Fire2", "wait 1", "show");
        Assert.Contains("last one-shot stairs", fade);
        Assert.Contains("gui texture fade alpha 1.00", fade);
        play.Run("wait 2.1");
        // By about 3.1 s the player stands at CrawlPos and the fader is appearing again.
        Assert.Equal(GameObject.Find("CrawlPos").transform.position.z, GameObject.Find("Player").transform.position.z);
        Assert.True(Play.Get<HouseFade>("Fader").appear);
        Assert.DoesNotContain("alpha 1.00", play.Run("wait 1", "show"));
        play.Run("point FloorHole", "press Fire2");
        // FloorHole's action sound plays on Main Camera, not on the player.
        Assert.Equal("tumble", Play.Get<AudioSource>("Main Camera").lastOneShot.name);
    }

    [Fact]
    public void PerformActionMovesOnlyForKnownActions()
    {
        using var play = Play.Continue(8);
        HousePuzzles house = Play.Get<HousePuzzles>("House");
        Vector3 start = GameObject.Find("Player").transform.position;
        // Empty and unknown action names leave the player where it was.
        house.StartCoroutine(house.performAction(""));
        house.StartCoroutine(house.performAction("fly"));
        Assert.Equal(start.x, GameObject.Find("Player").transform.position.x);
        house.StartCoroutine(house.performAction("jumpDown"));
        // Checked with no wait, so jumpDown moves the player before the coroutine first yields.
        Assert.Equal(GameObject.Find("JumpDownPos").transform.position.x, GameObject.Find("Player").transform.position.x);
    }

    [Fact]
    public void TheRightKeyOpensItsDoorAndAnotherItemIsRefused()
    {
        using var play = Play.Continue(8);
        // Picking up a key makes it the item in use, shown as its icon on InUseIcon.
        Assert.Contains("texture InUseIcon: keyOneIcon", play.Run("point keyOne", "press Fire2", "show"));
        Assert.Contains("text Caption: ", play.Run("point BathroomDoor", "press Fire2", "show"));
        Assert.Contains(Play.Get<GUIText>("Caption").text, new[] { "This doesn't work here.", "I don't think this is a good idea.", "I can't use this like that." });
        // The wrong key gets a refusal and leaves the door tagged Door, so it can still be opened
        // later.
        Assert.Equal("Door", GameObject.Find("BathroomDoor").tag);
        play.Run("point BedroomDoor", "press Fire2", "wait 0.1");
        Assert.Equal("doorOpen", Play.Get<Animation>("BedroomDoor").lastPlayed);
        // Opening a door resets itemInUse to the string "null" and retags the door so it is not
        // offered again.
        Assert.Equal("null", Play.Get<HouseInUseIcon>("InUseIcon").itemInUse);
        Assert.NotEqual("Door", GameObject.Find("BedroomDoor").tag);
        Assert.Contains("texture InUseIcon: keyTwoIcon", play.Run("point keyTwo", "press Fire2", "show"));
        play.Run("point BathroomDoor", "press Fire2");
        Assert.Equal("doorOpen", Play.Get<Animation>("BathroomDoor").lastPlayed);
    }

    [Fact]
    public void EscapePanelHintFollowsTheHouseAndProgress()
    {
        using var play = Play.Continue(8);
        string first = play.Run("press Esc", "show");
        Assert.Contains("gui button Done", first);
        Assert.Contains("gui button Quit", first);
        HousePuzzles house = Play.Get<HousePuzzles>("House");
        // The Esc panel shows whatever getHint returns at that moment.
        string start = house.getHint();
        Assert.Contains(start, first);
        play.Run("point keyOne", "press Fire2");
        string key = house.getHint();
        play.Run("point BedroomDoor", "press Fire2");
        // Picking up the key and opening the bedroom door each change the hint, giving three
        // distinct hints.
        Assert.Equal(3, new[] { start, key, house.getHint() }.Distinct().Count());
        Play.Get<HouseCaptions>("Caption").gameMode = "girl";
        // Switching gameMode to "girl" changes the hint even for the same progress.
        Assert.NotEqual(start, house.getHint());
        Assert.DoesNotContain("gui box", play.Run("click Done", "wait 0.1", "show"));
        Assert.Contains("scene 0", play.Run("press Esc", "click Quit", "wait 1.1", "show"));
    }

    [Fact]
    public void TheBoysHouseEndsWithTheManAndGoesToStageTen()
    {
        using var play = Play.Continue(8);
        // Entering CameraSpot9 ends the boy's house within 1.1 s: the child plays childEnd at
        // ChildEndPos and the man appears.
        play.Run("walk CameraSpot9", "wait 1.1");
        Assert.Equal("childEnd", Play.Get<Animation>("child").lastPlayed);
        Assert.Equal(GameObject.Find("ChildEndPos").transform.position.x, GameObject.Find("child").transform.position.x);
        Assert.Equal("manAppear", Play.Get<Animation>("man").lastPlayed);
        // About 12 s after the zone, "scene 2" is loaded at stage 10.
        Assert.Contains("\"scene 2\", stage 10", play.Run("wait 11", "show"));
    }

    [Fact]
    public void TheGirlsHouseEndsAndGoesToTheFinalRoom()
    {
        using var play = Play.Continue(11);
        // CameraSpot15 ends the girl's house, and 7.2 s later "scene 2" is loaded at stage 12.
        play.Run("walk CameraSpot15");
        Assert.Equal("girlEnd", Play.Get<Animation>("girl").lastPlayed);
        Assert.Contains("\"scene 2\", stage 12", play.Run("wait 7.2", "show"));
    }

    [Fact]
    public void LampFlickerFireSoundFootstepsAndCursor()
    {
        using var play = Play.Continue(8);
        Flickering lamp = Play.Get<Flickering>("Lamp");
        float before = Play.Get<Light>("LampLight1").intensity;
        play.Run("wait 0.1");
        Assert.NotEqual(before, Play.Get<Light>("LampLight1").intensity);
        // Each frame the flicker gives both lamp lights the same new intensity.
        Assert.Equal(Play.Get<Light>("LampLight2").intensity, Play.Get<Light>("LampLight1").intensity);
        play.Run("walk CameraSpot26");
        // CameraSpot26 disables the flicker and CameraSpot40 enables it again, so flickering is
        // tied to camera zones.
        Assert.False(lamp.enabled);
        play.Run("walk CameraSpot40");
        Assert.True(lamp.enabled);
        Assert.Contains("audio Main Camera: fire playing", play.Run("walk CameraSpot90", "show"));
        // A Horizontal press alone starts no footsteps on the Player.
        play.Run("press Horizontal");
        Assert.False(Play.Get<AudioSource>("Player").isPlaying);
        // Vertical is held through the wait and released afterwards so later commands see no
        // movement input.
        Input.Press("Vertical");
        play.Run("wait 0.1");
        Assert.True(Play.Get<AudioSource>("Player").isPlaying);
        Input.Release("Vertical");
        Assert.Contains("gui label cursorPickup", play.Run("point keyOne", "wait 0.1", "show"));
    }
}
