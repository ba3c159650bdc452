/*
 * Ripple settings with a size and a cycle value. The constructor goes through Set, which tags the
 * effect RIPPLE, so an existing instance can be refilled rather than reallocated.
 */
using UnityEngine;

// CS0660 warning suppression
#pragma warning disable 0660, 0661

public class PostProcessEffect_Ripple : PostProcessEffect
{
    public float mRippleSize;
    public float mRippleCycle;

    public PostProcessEffect_Ripple(Color color, Color addColor, float size, float cycle)
    {
        Set(color, addColor, size, cycle);
    }

    public void Set(Color color, Color addColor, float size, float cycle)
    {
        mPPE = PPE_TYPE.RIPPLE;
        mColor = color;
        mAddColor = addColor;
        mRippleSize = size;
        mRippleCycle = cycle;
    }
}
