/*
 * Draws a full-screen texture over the view to fade it out and back in, timed from StartTime.
 * fadeIn ramps the overlay's alpha up, while fadeOut and beginLevel ramp it down. Each ramp takes
 * one second, because Mathf.Lerp clamps its t to 0..1. Update waits until 3 seconds after
 * StartTime. A finished fade then turns into an appear pass if activateReappear is set, and in the
 * two house levels it runs HousePuzzles.performAction with the action chosen by setAction. After
 * that, reset clears fade and restarts the window.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseFade : MonoBehaviour
{
    public Texture2D theTexture;

    public AudioClip stairs;

    public AudioClip tumble;

    /// <summary>
    /// The Time.time at which the current pass started; both the lerp in OnGUI and the 3-second
    /// check in Update measure from it.
    /// </summary>
    private float StartTime;

    public bool fade;

    public bool appear;

    public bool obscure;

    public bool begin;

    public bool activateReappear;

    public bool actionPerformed;

    /// <summary>
    /// Name of the move HousePuzzles.performAction carries out after the fade. setAction sets it,
    /// and it is empty for places with no move.
    /// </summary>
    public string action;
    public HouseFade()
    {
    }
    public virtual void Start()
    {
        this.fade = false;
        this.appear = false;
        this.obscure = false;
        this.actionPerformed = false;
        this.begin = false;
        this.action = string.Empty;
    }
    public virtual void fadeIn()
    {
        this.StartTime = Time.time;
        this.fade = true;
    }
    public virtual void beginLevel()
    {
        this.StartTime = Time.time;
        this.obscure = false;
        this.begin = true;
    }
    public virtual void fadeOut()
    {
        this.StartTime = Time.time;
        this.obscure = false;
        this.appear = true;
    }
    public virtual void reset()
    {
        this.fade = false;
        this.StartTime = Time.time;
    }
    public virtual void Update()
    {
        // reset runs even when no flag is set, so this block fires every 3 seconds; with nothing
        // active it only moves StartTime forward.
        if (!(Time.time - this.StartTime < 3))
        {
            if (this.fade)
            {
                // The switch to appear happens in the frame the fade ends, and reset then restarts
                // StartTime. The appear pass therefore gets its own second of fading and is
                // cleared 3 seconds later.
                if (this.activateReappear)
                {
                    this.fade = false;
                    this.appear = true;
                }

                // performAction starts whether or not the fade was turned into appear, because
                // this check sits outside that branch.
                if (Application.loadedLevelName == "house (child)" || Application.loadedLevelName == "house (girl)")
                    ((HousePuzzles)GameObject.Find("House").GetComponent(typeof(HousePuzzles)))
                        .StartCoroutine(
                            ((HousePuzzles)GameObject.Find("House").GetComponent(typeof(HousePuzzles)))
                                .performAction(this.action));
            }
            else if (this.appear)
            {
                this.appear = false;
                this.actionPerformed = false;
            }

            this.reset();
        }
    }
    public virtual void OnGUI()
    {
        if (this.fade)
        {
            GUI.color = Color.white;
            // For example, 0.5 s after fadeIn the overlay has alpha 0.5. From 1 s until Update
            // clears fade at 3 s, it stays fully opaque.
            var fadeAlpha = Mathf.Lerp(0, 1, Time.time - this.StartTime);
            var fadeTint = GUI.color;
            fadeTint.a = fadeAlpha;
            GUI.color = fadeTint;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.theTexture);
        }

        if (this.appear)
        {
            GUI.color = Color.white;
            var appearAlpha = Mathf.Lerp(1, 0, Time.time - this.StartTime);
            var appearTint = GUI.color;
            appearTint.a = appearAlpha;
            GUI.color = appearTint;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.theTexture);
        }

        if (this.obscure)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.theTexture);
        // Once beginLevel sets begin, nothing in this class clears it, so after the first second
        // this keeps drawing the texture at alpha 0.
        if (!this.begin)
            return;
        GUI.color = Color.white;
        var beginAlpha = Mathf.Lerp(1, 0, Time.time - this.StartTime);
        var beginTint = GUI.color;
        beginTint.a = beginAlpha;
        GUI.color = beginTint;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.theTexture);
    }

    /// <summary>
    /// Each recognised place sets its action and plays its sound once on the Main Camera's
    /// AudioSource: FloorHole uses tumble, the others use stairs. Any other place clears the action
    /// and plays nothing.
    /// </summary>
    public virtual void setAction(string place)
    {
        if (place == "DoorHole")
        {
            this.action = "crawl";
            ((AudioSource)GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(this.stairs);
        }
        else if (place == "BasementStairs")
        {
            this.action = "walkToBasement";
            ((AudioSource)GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(this.stairs);
        }
        else if (place == "GroundStairsBase")
        {
            this.action = "walkUpstairs";
            ((AudioSource)GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(this.stairs);
        }
        else if (place == "StairsTop")
        {
            this.action = "walkDownstairs";
            ((AudioSource)GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(this.stairs);
        }
        else if (place == "FloorHole")
        {
            this.action = "jumpDown";
            ((AudioSource)GameObject.Find("Main Camera").GetComponent(typeof(AudioSource))).PlayOneShot(this.tumble);
        }
        else
        {
            this.action = string.Empty;
        }
    }

    public virtual void Main()
    {
    }
}
