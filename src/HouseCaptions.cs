/*
 * Shows the player's spoken reaction to an inspected object on this object's GUIText. setMessage
 * picks a line from the item name, and for a few items also from the loaded level index (3 or 4).
 * startTimer then gives that line four seconds, while Update copies message into the text each
 * frame and hides the text once the countdown runs out. setDocument writes longer text to a
 * separate object named "docText", puzzleResponse supplies a random refusal line, and checkLevel
 * records in gameMode which character the level belongs to.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseCaptions : MonoBehaviour
{
    /// <summary>
    /// Seconds left before the caption is hidden; it only counts down while count is true.
    /// </summary>
    public float stopWatch;

    public bool count;

    /// <summary>
    /// The text actually displayed: it starts as caption and is replaced by setMessage or
    /// puzzleResponse.
    /// </summary>
    private string message;

    private string document;

    public string gameMode;

    public string caption;
    /// <summary>
    /// caption defaults to empty, so message starts empty unless the inspector sets caption.
    /// </summary>
    public HouseCaptions() => this.caption = string.Empty;
    public virtual void Start()
    {
        this.count = false;
        this.message = this.caption;
        this.checkLevel();
    }
    public virtual void Update()
    {
        // The text is rewritten every frame, so other methods only need to change message.
        this.guiText.text = this.message;
        if (this.count)
            this.stopWatch -= Time.deltaTime;
        // If stopWatch is still 0 when the scene starts, the first Update already hides the text.
        // Nothing in this class sets guiText.enabled back to true.
        if (this.stopWatch <= 0)
        {
            this.count = false;
            this.guiText.enabled = false;
        }
    }
    public virtual void startTimer()
    {
        // At a steady 60 fps, Update subtracts about 0.0167 per frame, so the text hides after
        // roughly 240 frames.
        this.stopWatch = 4;
        this.count = true;
    }
    public virtual void setMessage(string item)
    {
        // table, Sink and BasementDoor/DoorHole have level-specific lines. In a level other than 3
        // or 4 their branch sets nothing, so the previous message stays, but the timer still
        // restarts. Comparisons are case-sensitive, so "table" in lower case and "Fridge"
        // capitalised must match what callers pass exactly.
        if (item == "table")
        {
            if (Application.loadedLevel == 3)
                this.message = "I think there is just rubbish on the table.";
            else if (Application.loadedLevel == 4)
                this.message =
                    "Old bottles and rotting food...I bet this house is \n not quite completely abandoned... Seriously creepy.";
        }
        else if (item == "Fridge")
            this.message = "It\'s very rusty. I don\'t think it works...";
        else if (item == "Sink")
        {
            if (Application.loadedLevel == 3)
                this.message = "Yuk, there is a really bad smell coming from the sink.";
            else if (Application.loadedLevel == 4)
                this.message = "Dishes and pots covered in encrusted and rotting food.";
        }
        else if (item == "Stove")
            this.message = "More rust and smelly stains...";
        else if (item == "StoveCabinet")
            this.message = "Mmm, I can\'t quite reach that...";
        else if (item == "BasementDoor" || item == "DoorHole")
        {
            if (Application.loadedLevel == 3)
                this.message = "The door is sealed shut.  " +
                               "But I think I can crawl through that gap...";
            else if (Application.loadedLevel == 4)
                this.message = "The door is locked from the other side. There is a breach \n at the base," +
                               " it\'s big enough for a small child to crawl through....";
        }
        else if (item == "Room Top Stairs")
            this.message = "It\'s way too dark up there.... maybe I shouldn\'t go.";
        else if (item == "keyOne")
            this.message = "I think I can make out the shape of \n an old, rusty key.";
        else if (item == "GroundStairsBase")
            this.message = "They lead upstairs. They look dubiously stable but I think \n I will chance it. " +
                           "God, I hope Robbie didn\'t wander in here...";
        else if (item == "BasementStairs")
            this.message = "It\'s completely dark down there. " +
                           "I am really scared \n now, how am I gonna get back up?";
        else if (item == "Rubbish")
            this.message =
                "The light is too faint to make out the contents of these \n but they don\'t smell nice.....";
        else if (item == "OtherRoom")
            this.message = "Something behind this door blocks it from moving completely.";
        else if (item == "BedroomBackDoor")
            this.message = "This door is locked and boarded up. " +
                           "Whatever is \n in there won\'t easily get out.";
        else if (item == "BedroomDoor")
            this.message = "This door is locked.";
        else if (item == "BathroomDoor")
            this.message = "It\'s kept shut with an old padlock, but \n I think it may still work.";
        else if (item == "TV1")
            this.message = "An old tv with a smashed screen. " +
                           "It\'s facing the back \n end of the room, behind that curtain.";
        else if (item == "Clock")
            this.message = "It looks like it stopped a long time ago...";
        else if (item == "Chain")
            this.message = "Oh my, what are these here for?! \n I don\'t like the look of this....";
        else if (item == "keyTwo")
            this.message = "It\'s a brass key. It looks like it could open a padlock.";
        else if (item == "Cell Cage")
            this.message = "It\'s... a cage. There are dirty dishes by the gate and... \n dark stains inside it." +
                           " It probably isn\'t food...";
        else if (item == "Loo")
            this.message = "The smell coming out of that is simply undescribeable.";
        else if (item == "FloorHole")
            this.message = "A hole was ripped through the rotting floor. I think I can see the basement \n stairs" +
                           " from up here. As crazy as it would be I think I can jump down...";
        else if (item == "Altar")
            this.message =
                "It\'s a book with archaic writings on it, a red stone and a...knife... \n covered in blood. " +
                "Something really sinister happened in here.";
        else
            this.message = string.Empty;
        // The countdown restarts on every call, including names that matched nothing and so
        // blanked the message in the else branch.
        this.startTimer();
    }

    /// <summary>
    /// Any item other than "diary" still enables docText and shows the word Empty. The text object
    /// is looked up by name on every call, so a scene without "docText" throws here.
    /// </summary>
    public virtual void setDocument(string item)
    {
        if (item == "diary")
        {
            this.document = "July 24th, 2001\nRobbie today discovered a new abandoned house, he\'s always wandering\n"
                            + "alone around the village, no wander his parents are always so worried.\n"
                            +
                            "Two summers ago I got totally lost while following one of the mountain\ntrails, that\'s"
                            + " where I first met him, he showed me the way back.\n" +
                            "He\'s so smart for an eight year old... and so adventurous.... since\n"
                            + "then we kept each other company every summer, exploring the lonely\nstreets, chasing "
                            + "the ghosts of the villagers from before this place\nbecame so empty...almost eerie....";
            ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = true;
            ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).text = this.document;
        }
        else
        {
            this.document = "Empty";
            ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).enabled = true;
            ((GUIText)GameObject.Find("docText").GetComponent(typeof(GUIText))).text = this.document;
        }
    }
    public virtual void puzzleResponse()
    {
        // The integer Random.Range(0, 3) returns 0, 1 or 2, so any of the three lines can be
        // chosen. Unlike setMessage, this does not call startTimer, so the countdown is not
        // extended.
        this.message = (new[]
                {
                    "This doesn\'t work here.", "I don\'t think this is a good idea.",
                    "I can\'t use this like that."
                }[
                    UnityEngine.Random.Range(0, 3)]
        );
    }
    public virtual void checkLevel()
    {
        // Level 4 is treated as the girl's level and 3 as the boy's, matching the level checks in
        // setMessage. Any other level leaves gameMode unchanged.
        if (Application.loadedLevel == 4)
            this.gameMode = "girl";
        else if (Application.loadedLevel == 3)
            this.gameMode = "boy";
    }
    public virtual void Main()
    {
    }
}
