/*
 * Shows the player's caption lines and document readouts for clickable room objects. setMessage
 * picks a caption from the item name and stores it in message. Many of its choices depend on the
 * object's current tag or on flags of the Puzzles component found on the "Caption" object. Update
 * copies message into this object's GUIText every frame and hides that text once the countdown
 * started by startTimer runs out. setDocument, an iterator meant to run as a coroutine, fills and
 * enables a separate "docText" GUIText with longer texts and, for the letter, starts the rain clip
 * a second later. puzzleResponse and setGameOverText each pick one of three random lines.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Captions : MonoBehaviour
{
    [NonSerialized]
    static public string caption = string.Empty;
    /// <summary>
    /// Seconds left before the caption is hidden. It only decreases while count is true, and any
    /// value at or below zero hides the text on the next Update. If it is left at 0, the caption is
    /// hidden on the first frame, until startTimer sets it to 4.
    /// </summary>
    public float stopWatch;
    /// <summary>
    /// True while the countdown runs. Update clears it once stopWatch is spent.
    /// </summary>
    public bool count;
    /// <summary>
    /// Current caption line. Update pushes it to the GUIText every frame, so setMessage,
    /// puzzleResponse and setGameOverText only have to assign it.
    /// </summary>
    String message;
    /// <summary>
    /// Last text picked by setDocument. It is written to docText straight away, so this field only
    /// mirrors what is on screen.
    /// </summary>
    String document;
    /// <summary>
    /// Clip put on the main camera's AudioSource one second after the letter is shown by
    /// setDocument.
    /// </summary>
    public AudioClip rain;
    
    virtual public void Start()
    {
        // Seeds the caption from the shared static value and leaves the countdown stopped until
        // startTimer is called.
        message = caption;
        count = false;
    }
    
    /// <summary>
    /// The text is rewritten on every frame, so a change to message shows up on the next frame
    /// without any other call. The timer then ticks down by the frame time only while count is set.
    /// The hide check sits outside the count test, so once the timer is spent the text is disabled
    /// again on every frame, even with no countdown running. Example: after startTimer at 60 frames
    /// per second, stopWatch drops by about 0.0167 per frame and reaches zero after roughly 240
    /// frames.
    /// </summary>
    virtual public void Update()
    {
        // Relies on this object carrying a GUIText component, reached through the legacy guiText
        // accessor.
        gameObject.guiText.text = message;
        if (count) stopWatch -= Time.deltaTime;
        // Written as !(stopWatch > 0), so both zero and negative values count as expired.
        if (!(stopWatch > 0))
        {
            count = false;
            // This only hides the text. Neither startTimer nor setMessage turns the GUIText back
            // on, so showing a caption again needs guiText.enabled set to true by whoever calls
            // them.
            gameObject.guiText.enabled = false;
        }
    }
    
    virtual public void startTimer()
    {
        // Starts a four-second display window. Calling it again while running restarts from 4
        // rather than adding to the time left.
        stopWatch = 4;
        count = true;
    }
    
    /// <summary>
    /// Maps an item name to a caption by exact, case-sensitive string comparison in a fixed chain
    /// of if/else tests, so the first matching branch wins. The method only assigns message:
    /// showing and hiding are left to Update and startTimer. Items whose line depends on a tag are
    /// looked up with GameObject.Find on every call. Find returns null for a renamed or inactive
    /// object, and reading its tag then throws.
    /// </summary>
    virtual public void setMessage(String item)
    {
        // The Puzzles component is fetched from the "Caption" object on each call. If either is
        // missing, reading gameOver throws before any caption is chosen.
        Puzzles puzzles = (GameObject.Find("Caption").GetComponent(typeof(Puzzles)) as Puzzles);
        // Once gameOver is set, only the letter and the door keep fixed lines. Every other item
        // gets a random game-over line in place of its normal description.
        if (puzzles.gameOver)
        {
            if (item == "Letter")
            {
                message = "I think this has just arrived....";
            }
            else
            {
                // This RoomDoor test comes before the normal-mode one further down, so the door
                // answers differently after game over.
                if (item == "RoomDoor")
                {
                    message = "What was that noise coming from \n the entrance?";
                }
                else
                {
                    // Hands off to setGameOverText, which overwrites message with one of three
                    // random lines.
                    setGameOverText();
                }
            }
        }
        else
        {
            // Normal play: each item name has its own line, and a few of those lines depend on
            // state read at call time.
            if (item == "diary")
            {
                message = "It\'s a very old diary.";
            }
            else
            {
                if (item == "Calendar")
                {
                    message = "This must be several years behind. This date....";
                }
                else
                {
                    if (item == "Bed")
                    {
                        message = "No, I have just woken up. \n I should have a look around.";
                    }
                    else
                    {
                        if (item == "Wardrobe")
                        {
                            message = "Just a big reminder of my teenage years fashion misjudgments. \n Don\'t want to look in there.";
                        }
                        else
                        {
                            if (item == "Desk")
                            {
                                message = "Never managed to do much homework on this. If I \n find something worth reading I guess I should place it here.";
                            }
                            else
                            {
                                // smallDrawer2 and largeDrawer1 share this prompt, and
                                // smallDrawer1 gets the same text in the next test. All three
                                // therefore behave alike.
                                if (item == "smallDrawer2" || item == "largeDrawer1")
                                {
                                    message = "I should have a look in there.";
                                }
                                else
                                {
                                    if (item == "smallDrawer1")
                                    {
                                        message = "I should have a look in there.";
                                    }
                                    else
                                    {
                                        if (item == "glue")
                                        {
                                            // The glue's tag stands for its state: "Static" gives
                                            // the not-needed line, and any other tag gives the
                                            // usable line.
                                            if (GameObject.Find("glue").tag == "Static")
                                            {
                                                message = "An old tub of glue. I don\'t need to glue up anything right now.";
                                            }
                                            else
                                            {
                                                message = "An old tub of glue. Dubiously effective, but \n I can give it a shot.";
                                            }
                                        }
                                        else
                                        {
                                            if (item == "caseCover")
                                            {
                                                // casePulled on Puzzles chooses between the prompt
                                                // to take the case out and the hint about opening
                                                // it. The component is fetched again here rather
                                                // than reusing the earlier local.
                                                if (!(GameObject.Find("Caption").GetComponent(typeof(Puzzles)) as Puzzles).casePulled)
                                                {
                                                    message = "Oh I remember this one, I used to love the fabric on it. I should take it out of there and have a look...";
                                                }
                                                else
                                                {
                                                    message = "I would hide secret things in this, precious findings.... There was some kind of \n mechanism to open it. There, I can see a gap on the top of the lid....";
                                                }
                                            }
                                            else
                                            {
                                                if (item == "Teddy")
                                                {
                                                    message = "I remembered this looking a lot cuter when I was young. \n Sorry Banjo....";
                                                }
                                                else
                                                {
                                                    if (item == "Painting")
                                                    {
                                                        message = "I used to find this picture so soothing and calming... I still do I think.";
                                                    }
                                                    else
                                                    {
                                                        if (item == "TV")
                                                        {
                                                            message = "Never watched much of it then, even less now. I doubt it would switch on anyway.";
                                                        }
                                                        else
                                                        {
                                                            if (item == "Doodle")
                                                            {
                                                                message = "Just some silly doodles from when I went to the summer camp. \n I drew those flowers! Not bad, huh?";
                                                            }
                                                            else
                                                            {
                                                                if (item == "Photo (Girl)")
                                                                {
                                                                    // For the girl photo, "Static" and "Collectible"
                                                                    // each have a line. With any other tag, message is
                                                                    // left unchanged and the previous caption stays on
                                                                    // screen.
                                                                    if (GameObject.Find("Photo (Girl)").tag == "Static")
                                                                    {
                                                                        message = "It's a torn picture of me and someone else... Mmm, I wonder \n what happened to the other half...";
                                                                    }
                                                                    else
                                                                    {
                                                                        if (GameObject.Find("Photo (Girl)").tag == "Collectible")
                                                                        {
                                                                            message = "It's the other half of the picture I found in the chest. Could it be important?";
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (item == "chestCase" || item == "chestPanel")
                                                                    {
                                                                        // The chest's case and its panel share one pair of
                                                                        // lines, chosen by the chestPulled flag on Puzzles.
                                                                        if (!(GameObject.Find("Caption").GetComponent(typeof(Puzzles)) as Puzzles).chestPulled)
                                                                        {
                                                                            message = "Mmm, if I took the trouble to hide this down here, it must at the \n very least deserve the trouble to pull it out";
                                                                        }
                                                                        else
                                                                        {
                                                                            message = "It's locked, obviosuly.... I wonder what I hid in here. I bet \n the key is in the room somewhere....";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (item == "diary2")
                                                                        {
                                                                            message = "It's another diary I used to write in... Why did I lock this in here?";
                                                                        }
                                                                        else
                                                                        {
                                                                            if (item == "Photo (Boy)")
                                                                            {
                                                                                message = "It's a torn photograph, it fell from inside the diary...";
                                                                            }
                                                                            else
                                                                            {
                                                                                if (item == "Window")
                                                                                {
                                                                                    message = "A very warm sunset indeed... They said it was about to rain though...";
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (item == "largeDrawer4")
                                                                                    {
                                                                                        // A "Puzzle" tag gives the jammed line and a
                                                                                        // "Drawer" tag the freed line. Any other tag leaves
                                                                                        // message as it was.
                                                                                        if (GameObject.Find("largeDrawer4").tag == "Puzzle")
                                                                                        {
                                                                                            message = "This drawer moves a little, but it\'s jammed....If I could find something really \n thin and sturdy maybe I could pry it open...";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (GameObject.Find("largeDrawer4").tag == "Drawer")
                                                                                            {
                                                                                                message = "Not quite MacGyver yet, but I think that unjammed it.";
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (item == "jewel")
                                                                                        {
                                                                                            message = "Mesmerising, I think it\'s amber.";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (item == "ruler")
                                                                                            {
                                                                                                // "Static" gives the no-use line and "Collectible"
                                                                                                // the short line. Any other tag keeps the previous
                                                                                                // message.
                                                                                                if (GameObject.Find("ruler").tag == "Static")
                                                                                                {
                                                                                                    message = "An old metal ruler. I can\'t think of a use for it right now....";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (GameObject.Find("ruler").tag == "Collectible")
                                                                                                    {
                                                                                                        message = "An old metal ruler.";
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (item == "largeDrawer3" || item == "largeDrawer4")
                                                                                                {
                                                                                                    message = "This won\'t budge, I think the humidity made the wood swell...";
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (item == "smallKey")
                                                                                                    {
                                                                                                        message = "This key fell from inside the diary...";
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (item == "paperOne" || item == "paperTwo")
                                                                                                        {
                                                                                                            message = "It's one half of an old crumpled newspaper article...";
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // Normal-mode door line. After game over the same
                                                                                                            // item is answered by the branch near the top
                                                                                                            // instead.
                                                                                                            if (item == "RoomDoor")
                                                                                                            {
                                                                                                                message = "I shouldn\'t leave yet, there\'s something I \n still feel I need to find....";
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Any name not matched above turns the caption into
                                                                                                                // a single space.
                                                                                                                message = " ";
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Written as an iterator so the letter branch can pause before starting the rain. It does
    /// nothing unless started with StartCoroutine, because calling it directly only creates the
    /// enumerator. Each branch sets document, enables the "docText" GUIText and writes the text to
    /// it, looking docText up by name twice. Only the Letter branch yields, so every other item
    /// finishes in the first step.
    /// </summary>
    virtual public IEnumerator setDocument(String item)
    {
        if (item == "diary")
        {
            document = "July 24th, 2001\n\n\n\nRobbie today discovered a new abandoned house, he\'s always wandering\nalone around the village...\nTwo summers ago I got totally lost while following one of the mountain\ntrails, that\'s where I first met him, he showed me the way back.\nThen I found out that he\'s Marcus\' nephew.\nHe\'s so smart for an eight year old... and so adventurous.... since\nthen we kept each other company every summer, exploring the lonely\nstreets, chasing the ghosts of the villagers from before this place\nbecame so empty...almost eerie....";
            (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
            (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
        }
        else
        {
            if (item == "diary2")
            {
                document = "May 18th, 2002\n\n\n\nSometimes I am really worried about Robbie. He\'s often\nout and about even very late at nigth, \'searching for\nnew clues\' he says. He thinks he will resolve the mystery\nbehind all those visitors recently disappearing; just...\nvanishing, over night. It\'s been six already over the\npast two years. That\'s what drove most villagers away; in\nfact I wonder why we still come here at all. My mom loves\nthis place, it\'s where she grew up; but I don\'t think it\nis very safe anymore. Especially for crazy kids like Robbie.\nI wish his parents kept a more watchful eye on him...";
                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
            }
            else
            {
                if (item == "Photo (Boy)")
                {
                    // Besides showing the text, this branch sets flashOneActivate on the Puzzles
                    // component of "Caption". This method only ever sets that flag to true.
                    document = "It's a photo of Robbie, from one\nof the summers we spent together\nhere at MountView Creek.";
                    (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                    (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
                    (GameObject.Find("Caption").GetComponent(typeof(Puzzles)) as Puzzles).flashOneActivate = true;
                }
                else
                {
                    if (item == "paperOne")
                    {
                        // Both newspaper halves show the whole article. The paperTwo string
                        // differs only by added ellipses.
                        document = "June 1st, 2002\nPolice are investigating the disappearance of a boy who vanished\nin the MountView Creek area. Robbie Mason, aged 9, is the seventh child\nto mysteriously go missing from the village in the past 3 years.\nVictims are all aged between 6 and 9.\n\nThe case still remains unsolved, but police now suspect the\ndisappearances may be linked to a cult or a sect rooted in the\nhistory of the area. Several precedents are documented in the town\nlegal records, other children disappearing in the late fifties and\nin the early nineteen hundreds...\n\nSeveral areas of the village have now been closed off while search\ncontinues and inhabitants, especially families, relocate outside.\nVillage population has since last summer halved....";
                        (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                        (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
                    }
                    else
                    {
                        if (item == "paperTwo")
                        {
                            document = "June 1st, 2002\nPolice are investigating the disappearance of a boy who vanished\nin the MountView Creek area. Robbie Mason, aged 9, is the seventh child\nto mysteriously go missing from the village in the past 3 years.\nVictims are all aged between 6 and 9....\n\n...The case still remains unsolved, but police now suspect the\ndisappearances may be linked to a cult or a sect rooted in the\nhistory of the area. Several precedents are documented in the town\nlegal records, other children disappearing in the late fifties and\nin the early nineteen hundreds...\n\n...Several areas of the village have now been closed off while search\ncontinues and inhabitants, especially families, relocate outside.\nVillage population has since last summer halved....";
                            (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                            (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
                        }
                        else
                        {
                            if (item == "Letter")
                            {
                                document = "\nI knew you would have come back.\nFrankly, I have been waiting.\n\nI am sure you have questions, and I\nmay have some answers.\n\nJust be prepared because they may\nnot be pleasant.\n\nThis is a lot bigger than MountView,\nthe disappearings, Robbie...\n\nI need your help to uncover the truth.\n\nMeet me tonight at windmill, \nI will be waiting....\n\n\nMarcus";
                                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
                                // Waits one second of scaled game time after the letter appears.
                                // It then puts the rain clip on the main camera's AudioSource and
                                // plays it, replacing that source's previous clip. If this object
                                // is deactivated during the wait, the coroutine stops and the rain
                                // never starts.
                                yield return new WaitForSeconds(1);
                                (GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)) as AudioSource).clip = rain;
                                (GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)) as AudioSource).Play();
                            }
                            else
                            {
                                // Items with no document still open docText, which then shows the
                                // word "Empty".
                                document = "Empty";
                                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
                                (GameObject.Find("docText").GetComponent(typeof(GUIText)) as GUIText).text = document;
                            }
                        }
                    }
                }
            }
        }
    }
    
    virtual public void puzzleResponse()
    {
        // Line picked when an item is used in the wrong place.
        String[] responses = new String[]{"This doesn\'t work here.", "I don\'t think this is a good idea.", "I can\'t use this like that."};
        // Random.Range with int arguments excludes the upper bound, so it returns 0, 1 or 2, one
        // index per entry. Adding a fourth line means raising the 3 as well.
        message = responses[UnityEngine.Random.Range(0, 3)];
    }
    
    virtual public void setGameOverText()
    {
        // Same selection as puzzleResponse. Its third entry matches the fixed game-over RoomDoor
        // caption, so that text can also appear for any other item.
        String[] responses = new String[]{"There\'s nothing left to check \n in here for now...", "I think I should leave now...", "What was that noise coming from \n the entrance?"};
        message = responses[UnityEngine.Random.Range(0, 3)];
    }
    
    virtual public void Main()
    {
    }
}
