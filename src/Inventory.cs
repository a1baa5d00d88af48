/*
 * Tracks inventory slots through their Slot components: getSlot finds a free slot, and removeItem
 * frees the slot holding a named item.
 */
using System;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour
{
    public GameObject[] slots;
    public int freeOne;
    
    virtual public int getSlot()
    {
        bool found = false;
        bool free = true;
        // Scans from the last slot down and overwrites freeOne at each free slot, so the lowest
        // free slot wins. The result is 1-based, and 0 means full. Example: if the second and
        // third slots are free, freeOne becomes 3, then 2, and 2 is returned.
        for (int i = slots.Length; i > 0; i--)
        {
            if ((slots[i-1].GetComponent(typeof(Slot)) as Slot).available == free)
            {
                freeOne = i;
                found = true;
            }
        }
        if (found)
        {
            return freeOne;
        }
        else
        {
            print("INVENTORY FULL");
            return 0;
        }
    }
    
    virtual public int removeItem(String item)
    {
        bool found = false;
        // Marks every slot whose content matches as available, but leaves its content as it is.
        // The method returns 0 whether or not a slot was found.
        for (int i = slots.Length; i > 0; i--)
        {
            if ((slots[i-1].GetComponent(typeof(Slot)) as Slot).content == item)
            {
                (slots[i-1].GetComponent(typeof(Slot)) as Slot).available = true;
                found = true;
            }
        }
        if (!found)
        {
            print("INVENTORY CLEAR ERROR");
        }
        return 0;
    }
    
    virtual public void Main()
    {
    }
}
