using System;
using UnityEngine;

/// <summary>
/// Holds one reward entry for the popup queue: a picture index and a count.
/// </summary>
public class Popups : UnityEngine.Object
{
    public int popup_id;
    public int popup_num;
    public Popups(int id, int num)
    {
        this.popup_id = id;
        this.popup_num = num;
    }
}
