/*
 * Chains full-screen post-process effects over the camera image. Callers queue effects with AddPPE
 * during the frame. OnRenderImage runs each queued effect with a positive size through one shared
 * material, ping-ponging between the source image and a cached render texture. It then blits the
 * last result to the screen and empties the queue, so an effect must be re-added every frame to
 * stay visible.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
	/// <summary>
	/// Set by the most recent Awake; GetInstance returns it as is.
	/// </summary>
	public static MainCamera sMC;

	Material mMaterial;
	RenderTexture mRenderTexture;

	private PostProcessEffect[] mPostProcessEffectList;
	private int mPPECount;

	public static MainCamera GetInstance()
	{
		return sMC;
	}

	void Awake()
	{
		sMC = this;

		// Fixed capacity of ten; AddPPE drops further effects without notice.
		mPostProcessEffectList = new PostProcessEffect[10];
	}

	public void AddPPE(PostProcessEffect ppe)
	{
		if (mPostProcessEffectList != null)
		{
			if (mPPECount >= mPostProcessEffectList.Length)
			{
				return;
			}

			mPostProcessEffectList[mPPECount++] = ppe;
		}
	}

	public void ClearPPE()
	{
		if (mPostProcessEffectList != null)
		{
			for (int i = 0; i < mPPECount; ++i)
			{
				mPostProcessEffectList[i] = null;
			}
			mPPECount = 0;
		}
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (mMaterial == null)
		{
			// Created once and reused; each effect swaps in its own shader before blitting.
			mMaterial = new Material(Shader.Find("Custom/PPE_Ripple"));
		}
		if (mRenderTexture == null)
		{
			// Made once from the first source image's settings and reused as the ping-pong buffer
			// on later frames.
			mRenderTexture = new RenderTexture(source);
		}

		// s holds the latest result and d the buffer to write next. With two active effects:
		// source to mRenderTexture, swap, then mRenderTexture back into source, swap, so the final
		// blit reads source. With none, source is copied straight through.
		RenderTexture s = source;
		RenderTexture d = mRenderTexture;

		if (mPostProcessEffectList != null)
		{
			for (int i = 0; i < mPPECount; ++i)
			{
				PostProcessEffect ppe = mPostProcessEffectList[i];
				PostProcessEffect.PPE_TYPE type = ppe.mPPE;
				switch (type)
				{
				case PostProcessEffect.PPE_TYPE.BLUR:
					{
						PostProcessEffect_Blur ppeBlur = (PostProcessEffect_Blur)ppe;
						if (ppeBlur.mBlurSize > 0.0f)
						{
							mMaterial.shader = Shader.Find("Custom/PPE_Blur");
							mMaterial.SetFloat("_BlurSize", ppeBlur.mBlurSize);
							mMaterial.SetFloat("_TextureWidth", source.width);
							mMaterial.SetFloat("_TextureHeight", source.height);
							mMaterial.SetColor("_Color", ppeBlur.mColor);
							mMaterial.SetColor("_AddColor", ppeBlur.mAddColor);

							d.DiscardContents();
							Graphics.Blit(s, d, mMaterial);

							RenderTexture t = s;
							s = d;
							d = t;
						}
					}
					break;
				case PostProcessEffect.PPE_TYPE.RIPPLE:
					{
						PostProcessEffect_Ripple ppeRipple = (PostProcessEffect_Ripple)ppe;
						if (ppeRipple.mRippleSize > 0.0f)
						{
							mMaterial.shader = Shader.Find ("Custom/PPE_Ripple");
							mMaterial.SetFloat ("_RippleSize", ppeRipple.mRippleSize);
							// The cycle is scaled by 3.14, so a cycle of 2 reaches the shader as
							// 6.28.
							mMaterial.SetFloat ("_RippleCycle", 3.14f * ppeRipple.mRippleCycle);
							mMaterial.SetColor ("_Color", ppeRipple.mColor);
							mMaterial.SetColor("_AddColor", ppeRipple.mAddColor);

							d.DiscardContents ();
							Graphics.Blit (s, d, mMaterial);

							RenderTexture t = s;
							s = d;
							d = t;
						}
					}
					break;
				case PostProcessEffect.PPE_TYPE.SHOCKWAVE:
					{
						PostProcessEffect_Shockwave ppeShockwave = (PostProcessEffect_Shockwave)ppe;
						if (ppeShockwave.mShockwaveSize > 0.0f)
						{
							mMaterial.shader = Shader.Find("Custom/PPE_Shockwave");
							mMaterial.SetFloat("_ShockwaveSize", ppeShockwave.mShockwaveSize);
							mMaterial.SetFloat("_ShockwaveCenterX", ppeShockwave.mShockwaveCenterX);
							mMaterial.SetFloat("_ShockwaveCenterY", ppeShockwave.mShockwaveCenterY);
							mMaterial.SetColor("_Color", ppeShockwave.mColor);
							mMaterial.SetColor("_AddColor", ppeShockwave.mAddColor);

							d.DiscardContents();
							Graphics.Blit(s, d, mMaterial);

							RenderTexture t = s;
							s = d;
							d = t;
						}
					}
					break;
				case PostProcessEffect.PPE_TYPE.OVERLAY:
					{
						PostProcessEffect_Overlay ppeOverlay = (PostProcessEffect_Overlay)ppe;
						if (ppeOverlay.mOverlaySize > 0.0f)
						{
							// d first gets a plain copy of s, then the overlay material is blitted
							// from s into d.
							d.DiscardContents();
							Graphics.Blit(s, d);

							mMaterial.shader = Shader.Find("Custom/PPE_Overlay");
							mMaterial.SetFloat("_OverlaySize", ppeOverlay.mOverlaySize);
							mMaterial.SetColor("_Color", ppeOverlay.mColor);
							mMaterial.SetColor("_AddColor", ppeOverlay.mAddColor);

							Graphics.Blit(s, d, mMaterial);

							RenderTexture t = s;
							s = d;
							d = t;
						}
					}
					break;
				}
			}
		}

		Graphics.Blit (s, destination);

		ClearPPE ();
	}
}
