/*
 * Sets a shared fade colour by blending white toward this instance's fadeColour, then tells
 * onSetFade subscribers the fade amount. For example, fade 0.5 toward black gives grey (0.5, 0.5,
 * 0.5, 1); Color.Lerp clamps fade to the range 0 to 1.
 */
using System;
using UnityEngine;

public class EKTutorialFade : MonoBehaviour
{
    public static Color CurFadeCol = Color.white;
    public static event Action<float> onSetFade;

    public Color fadeColour = Color.black;

    // fade 0 is no fade (white), 1 is fadeColour.
    public void SetFade(float fade)
    {
        CurFadeCol = Color.Lerp(Color.white, fadeColour, fade);
        if (onSetFade != null)
        {
            onSetFade(fade);
        }
    }
}
