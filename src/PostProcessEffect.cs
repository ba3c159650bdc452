/*
 * Base record for a post-process effect: a type tag plus a tint color and an additive color.
 */
using UnityEngine;

// CS0660 warning suppression
#pragma warning disable 0660, 0661

public class PostProcessEffect
{
    public enum PPE_TYPE
    {
        BLUR,
        RIPPLE,
        SHOCKWAVE,
        OVERLAY,
    };

    public PPE_TYPE mPPE;

    public Color mColor;
    public Color mAddColor;
}
