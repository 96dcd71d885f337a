using System;
using UnityEngine;

/// <summary>
/// What the scene wires to a button, as NGUI's UIButton calls its On Click list: the method runs
/// when the button gets OnClick.
/// </summary>
public class Wire : MonoBehaviour
{
    public Action onClick;

    void OnClick()
    {
        if (onClick != null) onClick();
    }
}
