/*
 * Slides a drawer between closed and open positions by linear interpolation. resetTime captures
 * the current position and time and calls setEndPoint. setEndPoint looks up this object's name in
 * its open/closed table, sets the target offset along the drawer's axis and flips the stored
 * state. Update then interpolates toward endPoint while move is true and clears move when a
 * three-second timer expires. getAnimName maps the same names to animation clip names.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Drawer : MonoBehaviour
{
    /// <summary>
    /// Copied from transform.name in Start. It must equal one of the five table keys for
    /// setEndPoint or getAnimName to do anything.
    /// </summary>
    public String drawerName;
    public bool move;
    public Vector3 startPoint;
    public Vector3 endPoint;
    public float startTime;
    /// <summary>
    /// Divides the elapsed time to give the interpolation factor. Example with the defaults: Update
    /// moves for 3 seconds, at which point the factor is 3/5 = 0.6.
    /// </summary>
    public float duration = 5;
    /// <summary>
    /// Limits how long Update keeps moving. It counts down only while move is true and is refilled
    /// to 3 when it runs out.
    /// </summary>
    public float timer = 3;
    /// <summary>
    /// Each Drawer instance builds its own table, but setEndPoint only reads and writes the entry
    /// named after this drawer.
    /// </summary>
    public Hashtable drawerOpen;
    
    virtual public void Start()
    {
        // Every drawer starts marked closed, so the first setEndPoint on a drawer opens it.
        drawerOpen = new Hashtable();
        drawerOpen.Add("large-drawer 1", false);
        drawerOpen.Add("large-drawer 4", false);
        drawerOpen.Add("small-drawer 1", false);
        drawerOpen.Add("small-drawer 2", false);
        drawerOpen.Add("bedside-drawer", false);
        move = false;
        drawerName = transform.name;
        startTime = Time.time;
        startPoint = transform.position;
    }
    
    virtual public void Update()
    {
        if (move)
        {
            timer -= Time.deltaTime;
            // Interpolates from the fixed startPoint on each frame instead of stepping from the
            // current position, so the position depends only on the time since resetTime.
            transform.position = Vector3.Lerp(startPoint, endPoint, ((Time.time - startTime) / duration));
        }
        if (!(timer > 0))
        {
            move = false;
            timer = 3;
        }
    }
    
    /// <summary>
    /// Does not set move itself, so the drawer only moves once move is true. It has to run before
    /// each move so that startPoint is the current position and the direction flips.
    /// </summary>
    virtual public void resetTime()
    {
        startTime = Time.time;
        startPoint = transform.position;
        setEndPoint();
    }
    
    /// <summary>
    /// Opening and closing use opposite offsets from the current position. For example,
    /// large-drawer 1 moves -0.8 on z to open and +0.8 on z to close. The small drawers move on x,
    /// and the bedside drawer moves on z with the opposite sign. Any other name leaves endPoint as
    /// it was.
    /// </summary>
    virtual public void setEndPoint()
    {
        if (drawerName == "large-drawer 1")
        {
            // The Hashtable holds boxed bools, so the comparison goes through Equals instead of ==,
            // which would compare object references.
            if (Equals(drawerOpen["large-drawer 1"], false))
            {
                endPoint = transform.position + (new Vector3(0, 0, -0.8f));
                drawerOpen["large-drawer 1"] = true;
            }
            else
            {
                if (Equals(drawerOpen["large-drawer 1"], true))
                {
                    endPoint = transform.position + (new Vector3(0, 0, 0.8f));
                    drawerOpen["large-drawer 1"] = false;
                }
            }
        }
        else
        {
            if (drawerName == "large-drawer 4")
            {
                if (Equals(drawerOpen["large-drawer 4"], false))
                {
                    endPoint = transform.position + (new Vector3(0, 0, -0.8f));
                    drawerOpen["large-drawer 4"] = true;
                }
                else
                {
                    if (Equals(drawerOpen["large-drawer 4"], true))
                    {
                        endPoint = transform.position + (new Vector3(0, 0, 0.8f));
                        drawerOpen["large-drawer 4"] = false;
                    }
                }
            }
            else
            {
                if (drawerName == "small-drawer 1")
                {
                    if (Equals(drawerOpen["small-drawer 1"], false))
                    {
                        endPoint = transform.position + (new Vector3(0.5f, 0, 0));
                        drawerOpen["small-drawer 1"] = true;
                    }
                    else
                    {
                        if (Equals(drawerOpen["small-drawer 1"], true))
                        {
                            endPoint = transform.position + (new Vector3(-0.5f, 0, 0));
                            drawerOpen["small-drawer 1"] = false;
                        }
                    }
                }
                else
                {
                    if (drawerName == "small-drawer 2")
                    {
                        if (Equals(drawerOpen["small-drawer 2"], false))
                        {
                            endPoint = transform.position + (new Vector3(0.8f, 0, 0));
                            drawerOpen["small-drawer 2"] = true;
                        }
                        else
                        {
                            if (Equals(drawerOpen["small-drawer 2"], true))
                            {
                                endPoint = transform.position + (new Vector3(-0.8f, 0, 0));
                                drawerOpen["small-drawer 2"] = false;
                            }
                        }
                    }
                    else
                    {
                        if (drawerName == "bedside-drawer")
                        {
                            if (Equals(drawerOpen["bedside-drawer"], false))
                            {
                                endPoint = transform.position + (new Vector3(0, 0, 0.5f));
                                drawerOpen["bedside-drawer"] = true;
                            }
                            else
                            {
                                if (Equals(drawerOpen["bedside-drawer"], true))
                                {
                                    endPoint = transform.position + (new Vector3(0, 0, -0.5f));
                                    drawerOpen["bedside-drawer"] = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Only num 0 yields a clip name. Any other num, or an unknown drawer, returns the string
    /// "null" rather than a null reference.
    /// </summary>
    virtual public String getAnimName(int num)
    {
        if (drawerName == "large-drawer 1" && num == 0)
        {
            return "largeDrawer1Open";
        }
        else
        {
            if (drawerName == "large-drawer 4" && num == 0)
            {
                return "largedrawer2Open";
            }
            else
            {
                if (drawerName == "small-drawer 1" && num == 0)
                {
                    return "deskDrawerOpen";
                }
                else
                {
                    if (drawerName == "small-drawer 2" && num == 0)
                    {
                        return "deskDrawer2Open";
                    }
                    else
                    {
                        if (drawerName == "bedside-drawer" && num == 0)
                        {
                            return "bedSideOpen";
                        }
                        else
                        {
                            return "null";
                        }
                    }
                }
            }
        }
    }
    
    virtual public void Main()
    {
    }
}
