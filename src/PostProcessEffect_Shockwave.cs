/*
 * Shockwave settings with a size and a center point. The constructor goes through Set, which tags
 * the effect SHOCKWAVE, so calling Set again fully refreshes an existing instance, tag included.
 */
using UnityEngine;

public class PostProcessEffect_Shockwave : PostProcessEffect
{
    public float mShockwaveSize;
    public float mShockwaveCenterX;
    public float mShockwaveCenterY;

    public PostProcessEffect_Shockwave(Color color, Color addColor, float size, float centerX, float centerY)
    {
        Set(color, addColor, size, centerX, centerY);
    }

    public void Set(Color color, Color addColor, float size, float centerX, float centerY)
    {
        mPPE = PPE_TYPE.SHOCKWAVE;
        mColor = color;
        mAddColor = addColor;
        mShockwaveSize = size;
        mShockwaveCenterX = centerX;
        mShockwaveCenterY = centerY;
    }
}
