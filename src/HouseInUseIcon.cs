/*
 * Shows an icon for the item in use. Other scripts set itemInUse, and each frame Update shows
 * keyOneTex for "keyOne" or KeyTwoTex for "keyTwo", hiding the GUITexture for any other value.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseInUseIcon : MonoBehaviour
{
    public string itemInUse;
    public Texture2D keyOneTex;

    public Texture2D KeyTwoTex;

    public HouseInUseIcon()
    {
    }

    public virtual void Update()
    {
        // The literal string "null" is the cleared value written by disable, and it is checked
        // alongside the empty string.
        if (this.itemInUse == "null" || this.itemInUse == string.Empty)
        {
            this.guiTexture.enabled = false;
        }
        else if (this.itemInUse == "keyOne")
        {
            this.guiTexture.enabled = true;
            this.guiTexture.texture = this.keyOneTex;
        }
        else if (this.itemInUse == "keyTwo")
        {
            this.guiTexture.enabled = true;
            this.guiTexture.texture = this.KeyTwoTex;
        }
        else
        {
            this.guiTexture.enabled = false;
        }
    }
    public virtual void Start()
    {
        this.disable();
    }
    public virtual void disable()
    {
        this.guiTexture.enabled = false;
        this.itemInUse = "null";
    }
    public virtual void Main()
    {
    }
}
