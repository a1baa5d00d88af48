/*
 * Plays a scripted intro cutscene. Start hides the caption, makes the two girl materials fully
 * transparent and hands rendering from the main camera to the cutscene camera, then runs
 * cameraSequence. That coroutine plays named animation clips on the cutscene camera and swaps the
 * lines on the object named "Caption" alongside them. At the end it starts the fader, restores the
 * materials through cleanUp and starts the next level's coroutine on the "Transitioner" object.
 * The materials and cameras are inspector references and must be assigned before Start runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FlashBackSequence : MonoBehaviour
{
    public Material girlTorch;

    public Material girlFlare;

    public Camera mainCam;

    public Camera cutsceneCam;

    public FlashBackSequence()
    {
    }
    public virtual void Start()
    {
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
        // Color is a struct, so alpha is edited on a copy and written back; assigning
        // girlTorch.color.a directly would not compile.
        Color torchColor = girlTorch.color;
        torchColor.a = 0;
        this.girlTorch.color = torchColor;
        Color flareColor = girlFlare.color;
        flareColor.a = 0;
        this.girlFlare.color = flareColor;
        // With the main camera off, the cutscene camera is the only one rendering while the
        // sequence plays.
        mainCam.enabled = false;
        cutsceneCam.enabled = true;
        StartCoroutine(cameraSequence());
	}
    public virtual void Update()
    {
    }
    /// <summary>
    /// Sets both materials back to alpha 1, undoing the transparency Start applied.
    /// </summary>
    public virtual void cleanUp()
    {
        Color torchColor = girlTorch.color;
        torchColor.a = 1;
        this.girlTorch.color = torchColor;
        Color flareColor = girlFlare.color;
        flareColor.a = 1;
        this.girlFlare.color = flareColor;
    }
    /// <summary>
    /// Traced timing: 0.2 + 1 + 5, then five waits of 6, then 3 + 3, gives about 42.2 seconds from
    /// Start to the level change. Each animation.Play switches the camera to the named clip, and
    /// the caption changes in step with it.
    /// </summary>
    public virtual IEnumerator cameraSequence()
    {
        yield return new WaitForSeconds(0.2f);
        this.cutsceneCam.animation.Play("IntroZoomIn");
        yield return new WaitForSeconds(1f);
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: \'So, all the missing visitors were reported \n to be last seen around this area...\'";
        yield return new WaitForSeconds(5f);
        this.cutsceneCam.animation.Play("IntroFaces");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: \'Robbie you should stop watching all those detective movies...\'";
        yield return new WaitForSeconds(6f);
        this.cutsceneCam.animation.Play("IntroHouseCloseUp");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: \'I\'m serious! I\'m sure there is something in there that can \n help us solve the mystery!\'";
        yield return new WaitForSeconds(6f);
        this.cutsceneCam.animation.Play("IntroRightSide");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: \'Robbie, if there was something in there the police \n would have already found it... this could be dangerous.\'";
        yield return new WaitForSeconds(6f);
        this.cutsceneCam.animation.Play("IntroBehind");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: \'But...\'";
        yield return new WaitForSeconds(6f);
        this.cutsceneCam.animation.Play("IntroFaces");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: \'Please promise me you won\'t go in there alone.\'";
        yield return new WaitForSeconds(6f);
        this.cutsceneCam.animation.Play("IntroZoomOut");
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "Robbie: ... ";
        yield return new WaitForSeconds(3f);
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = "D: \'Robbie?\'";
        yield return new WaitForSeconds(3f);
        ((GUIText)GameObject.Find("Caption").GetComponent(typeof(GUIText))).text = string.Empty;
        ((HouseFade)GameObject.Find("Fader").GetComponent(typeof(HouseFade))).activateReappear = false;
        ((HouseFade)GameObject.Find("Fader").GetComponent(typeof(HouseFade))).fadeIn();
        // The materials are restored only here, at the very end, so they stay invisible for the
        // whole cutscene.
        this.cleanUp();
        ((Levels)GameObject.Find("Transitioner").GetComponent(typeof(Levels))).StartCoroutine(((Levels)GameObject.Find("Transitioner").GetComponent(typeof(Levels))).NextLevel());
    }

    public virtual void Main()
    {
    }
}
