using System;
using UnityEngine;

/// <summary>
/// The bedroom's puzzle state, kept on the "Caption" object beside Captions. Levels sets the flags
/// when it rebuilds a stage, and Captions reads them for its remarks.
/// </summary>
[Serializable]
public class Puzzles : MonoBehaviour
{
    public bool gameOver;
    public bool casePulled;
    public bool chestPulled;
    public bool chestOpened;
    public bool caseOpened;
    public bool keyInserted;
    public bool flashOneActivate;
    public bool flashOneComplete;
    /// <summary>
    /// The mended newspaper on the desk, inactive until placePaper.
    /// </summary>
    public GameObject newspaper;
    public AudioClip thumpSound;
    
    /// <summary>
    /// Makes the other newspaper half collectible; Levels does the same for paperTwo.
    /// </summary>
    virtual public void paperTagChange()
    {
        GameObject.Find("paperOne").tag = "Collectible";
    }
    
    virtual public void placePaper()
    {
        newspaper.active = true;
    }
    
    /// <summary>
    /// Robbie's photo goes back in the room as an item to examine, no longer one to read.
    /// </summary>
    virtual public void photoReplace()
    {
        GameObject photo = (GameObject.Find("Fader").GetComponent(typeof(FadeTexture)) as FadeTexture).photoBoy;
        photo.active = true;
        photo.tag = "Static";
    }
    
    /// <summary>
    /// The noise at the entrance, with the remark that Captions gives RoomDoor after game over.
    /// </summary>
    virtual public void thump()
    {
        (GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(thumpSound);
        Captions captions = GetComponent(typeof(Captions)) as Captions;
        captions.setMessage("RoomDoor");
        gameObject.guiText.enabled = true;
        captions.startTimer();
    }
}
