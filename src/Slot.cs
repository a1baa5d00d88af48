using System;
using UnityEngine;

/// <summary>
/// One inventory slot: whether it is free, and the name of the item it holds.
/// </summary>
[Serializable]
public class Slot : MonoBehaviour
{
    public bool available;
    public String content;
}
