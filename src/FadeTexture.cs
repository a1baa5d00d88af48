/*
 * Draws a full-screen image of the current document over the scene, fading it in from transparent.
 * setPicture chooses the texture from the item name, fadeIn starts the fade, OnGUI draws while
 * fade is set, and reset stops drawing and restores the blank texture.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeTexture : MonoBehaviour
{
    public Texture2D theTexture;
    public Texture2D blankText;
    public Texture2D diary1;
    public Texture2D diary2;
    public Texture2D photoHalf1;
    public Texture2D photoHalf2;
    public Texture2D paperWhole;
    public Texture2D letter;
    public GameObject photoBoy;
    public GameObject theLetter;
    private float StartTime;
    public bool fade;
    
    virtual public void fadeIn()
    {
        StartTime = Time.time;
        fade = true;
    }
    
    virtual public void reset()
    {
        fade = false;
        theTexture = blankText;
    }
    
    virtual public void Update()
    {
    }
    
    virtual public void setPicture(String item)
    {
        if (item == "diary")
        {
            theTexture = diary1;
        }
        else
        {
            if (item == "diary2")
            {
                theTexture = diary2;
                // Viewing the second diary also activates the boy photo object, just as
                // activateBoyPhoto does.
                photoBoy.active = true;
            }
            else
            {
                if (item == "Photo (Boy)")
                {
                    theTexture = photoHalf1;
                }
                else
                {
                    if (item == "paperOne")
                    {
                        theTexture = paperWhole;
                    }
                    else
                    {
                        if (item == "paperTwo")
                        {
                            theTexture = paperWhole;
                        }
                        else
                        {
                            if (item == "Letter")
                            {
                                theTexture = letter;
                            }
                            else
                            {
                                // Any item not listed falls back to the blank texture.
                                theTexture = blankText;
                            }
                        }
                    }
                }
            }
        }
    }
    
    virtual public void OnGUI()
    {
        if (fade)
        {
            // Sets GUI.color to opaque white first, so the tint starts from white whatever earlier
            // GUI calls left behind.
            GUI.color = Color.white;
            // Mathf.Lerp clamps its factor to 0..1, so alpha rises over the first second after
            // fadeIn and then holds at 0.3. For example, 0.5 s in it is 0.15.
            float alpha = Mathf.Lerp(0, 0.3f, (Time.time - StartTime));
            Color tint = GUI.color;
            tint.a = alpha;
            GUI.color = tint;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
        }
    }
    
    virtual public void activateLetter()
    {
        theLetter.active = true;
    }
    
    virtual public void activateBoyPhoto()
    {
        photoBoy.active = true;
    }
    
    virtual public void Main()
    {
    }
}
