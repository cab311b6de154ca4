// Part of the stand-in for the Unity engine (see UnityEngine.cs): UnityEngine.UI.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class InputField : Component
{
    public string text = "";
}

public class Slider : Component
{
    public float minValue;
    /// <summary>
    /// Unlike Unity, setting the bounds doesn't re-clamp value.
    /// </summary>
    public float maxValue = 1;
    float current;

    // stays within minValue..maxValue
    public float value
    {
        get { return current; }
        set { current = Math.Clamp(value, minValue, maxValue); }
    }
}
