/*
 * Blur settings. The constructor and Set both tag the effect BLUR and store the colors and size,
 * so Set can refill an existing instance.
 */
using UnityEngine;

// CS0660 warning suppression
#pragma warning disable 0660, 0661

public class PostProcessEffect_Blur : PostProcessEffect
{
    public float mBlurSize;

    public PostProcessEffect_Blur(Color color, Color addColor, float size)
    {
        Set(color, addColor, size);
    }

    public void Set(Color color, Color addColor, float size)
    {
        mPPE = PPE_TYPE.BLUR;
        mColor = color;
        mAddColor = addColor;
        mBlurSize = size;
    }
}
