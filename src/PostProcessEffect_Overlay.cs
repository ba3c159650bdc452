/*
 * Overlay settings. The constructor and Set both tag the effect OVERLAY and store the colors and
 * size, so Set can refill an existing instance.
 */
using UnityEngine;

// CS0660 warning suppression
#pragma warning disable 0660, 0661

public class PostProcessEffect_Overlay : PostProcessEffect
{
    public float mOverlaySize;

    public PostProcessEffect_Overlay(Color color, Color addColor, float size)
    {
        Set(color, addColor, size);
    }

    public void Set(Color color, Color addColor, float size)
    {
        mPPE = PPE_TYPE.OVERLAY;
        mColor = color;
        mAddColor = addColor;
        mOverlaySize = size;
    }
}
