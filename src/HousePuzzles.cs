using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The houses' puzzles: the intro and end scenes, the actions that move the player through the
/// house, the doors that the keys open, and the hint for the Escape panel.
/// </summary>
[Serializable]
public class HousePuzzles : MonoBehaviour
{
    public Material girlTorch;

    public Material girlFlare;

    public GameObject player;

    public GameObject child;

    public GameObject girl;

    /// <summary>
    /// Inactive until insertMan.
    /// </summary>
    public GameObject man;

    public int doorsOpened;

    public virtual IEnumerator introAnimBoy() => this.introAnim(this.child, "childIntro");

    public virtual IEnumerator introAnimGirl() => this.introAnim(this.girl, "girlIntro");

    /// <summary>
    /// The screen stays covered for a second while the intro starts, then fades in.
    /// </summary>
    public virtual IEnumerator introAnim(GameObject actor, string clip)
    {
        HouseFade fader = GameObject.Find("Fader").GetComponent<HouseFade>();
        fader.obscure = true;
        actor.animation.Play(clip);
        yield return new WaitForSeconds(1);
        fader.beginLevel();
    }

    public virtual void childEndAnimation()
    {
        this.child.animation.Play("childEnd");
    }

    public virtual void repositionChild()
    {
        this.child.transform.position = GameObject.Find("ChildEndPos").transform.position;
        this.child.transform.rotation = GameObject.Find("ChildEndPos").transform.rotation;
    }

    public virtual void insertMan()
    {
        this.man.active = true;
        this.man.animation.Play("manAppear");
    }

    public virtual void girlEndAnimation()
    {
        this.girl.animation.Play("girlEnd");
    }

    /// <summary>
    /// Moves the player to the marker for where the action leads; an empty or other action does
    /// nothing.
    /// </summary>
    public virtual IEnumerator performAction(string action)
    {
        string[] actions = { "crawl", "walkToBasement", "walkUpstairs", "walkDownstairs", "jumpDown" };
        string[] markers = { "CrawlPos", "BasementPos", "UpstairsPos", "DownstairsPos", "JumpDownPos" };
        int index = Array.IndexOf(actions, action);
        if (index >= 0)
        {
            this.player.transform.position = GameObject.Find(markers[index]).transform.position;
            this.player.transform.rotation = GameObject.Find(markers[index]).transform.rotation;
        }
        yield break;
    }

    /// <summary>
    /// The brass key (keyTwo) opens the padlocked BathroomDoor and the rusty key (keyOne) the
    /// BedroomDoor; the key is used up. Any other item gets a refusal.
    /// </summary>
    public virtual IEnumerator unlockDoors(string door)
    {
        HouseInUseIcon icon = GameObject.Find("InUseIcon").GetComponent<HouseInUseIcon>();
        if ((door == "BathroomDoor" && icon.itemInUse == "keyTwo") || (door == "BedroomDoor" && icon.itemInUse == "keyOne"))
        {
            GameObject.Find(door).animation.Play("doorOpen");
            // An open door is no longer a Door to click.
            GameObject.Find(door).tag = "Untagged";
            icon.disable();
            this.doorsOpened++;
        }
        else
        {
            HouseCaptions captions = GameObject.Find("Caption").GetComponent<HouseCaptions>();
            captions.puzzleResponse();
            captions.startTimer();
            GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
        }
        yield break;
    }

    public virtual string getHint()
    {
        bool boy = GameObject.Find("Caption").GetComponent<HouseCaptions>().gameMode == "boy";
        if (GameObject.Find("InUseIcon").GetComponent<HouseInUseIcon>().itemInUse != "null")
            return boy ? "That key should fit one of the locked doors in here." : "That key should fit one of the locked doors.";
        if (this.doorsOpened > 0)
            return boy ? "Keep following Robbie, he can't be far now." : "Keep going, there is more to find beyond that door.";
        return boy ? "Robbie must be in here somewhere. Look for a way further into the house." : "Look around the house for a way in, and for something to open the doors.";
    }
}
