/*
 * Tracks one timed buff or debuff on a character: its type, a frame counter that may restart a set
 * number of times, a strength value and an immunity countdown. A per-frame caller drives Step,
 * which advances the counters and keeps an optional effect curve in step with the current frame.
 * InitEffectCurve builds that curve from a fixed four-point shape chosen by type. Static helpers
 * sort types into buffs or debuffs and give the immunity length for a type.
 */
using UnityEngine;

public class BuffDebuff
{
    public enum BUFF_DEBUFF
    {
        NONE = -1,

        BUFF_POWERUP = 0,
        BUFF_HASTE,
        BUFF_HASTE_POTENCIAL,
        BUFF_HANDICRAFT,
        BUFF_SURVIVAL_INSTINCT,
        BUFF_ANGRY,
        BUFF_ADRENALINE,
        BUFF_BARRIER,

        DEBUFF_POISON = 1000,
        DEBUFF_BLIND,
        DEBUFF_BLEEDING,
        DEBUFF_STUN,
        DEBUFF_BOMB,
        DEBUFF_SLOW,
        DEBUFF_STOP,
        DEBUFF_WEAKEN,
        DEBUFF_DAMAGE,
        DEBUFF_SICK,
    }

    /// <summary>
    /// Set to NONE by Release, so a released entry reads as a buff through IsBuff.
    /// </summary>
    BUFF_DEBUFF mBuffDebuff;
    int mFrame;
    int mTotalFrame;
    int mImmunityCountdown;         // 면역 카운트, (해당 카운트가 0보다 크면 면역상태)
    float mPower;
    int mRepeat;
    int mTotalRepeat;

    EffectCurve mEffectCurve;
    /// <summary>
    /// Scratch buffer shared by all instances and overwritten on every InitEffectCurve call;
    /// Vector3 is a struct, so each point is passed to EffectCurve by value.
    /// </summary>
    static Vector3[] mPoints = new Vector3[4];

    public BuffDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff, int frame, float power, int repeat, int immunframe)
    {
        mBuffDebuff = buffdebuff;
        mFrame = 0;
        mTotalFrame = frame;
        mPower = power;
        mRepeat = 0;
        mTotalRepeat = repeat;
        mImmunityCountdown = immunframe;

        InitEffectCurve();
    }
    /// <summary>
    /// Copies type, frame counters, power and repeat counts from another entry, then builds a new
    /// curve synced to the copied frame.
    /// </summary>
    public BuffDebuff(BuffDebuff buffdebuff)
    {
        mBuffDebuff = buffdebuff.GetBuffDebuff();
        mFrame = buffdebuff.GetFrame();
        mTotalFrame = buffdebuff.GetTotalFrame();
        mPower = buffdebuff.GetPower();
        mRepeat = buffdebuff.GetRepeat();
        mTotalRepeat = buffdebuff.GetTotalRepeat();

        InitEffectCurve();
    }
    public void Release()
    {
        mBuffDebuff = BuffDebuff.BUFF_DEBUFF.NONE;
        if (mEffectCurve != null)
        {
            mEffectCurve.Release();
            mEffectCurve = null;
        }
    }

    /// <summary>
    /// With total frame 3 and total repeat 1, the frame runs 1, 2, then reaches 3 and resets to 0
    /// with repeat 1, then runs 1, 2, 3 and stays at 3, about six steps in all.
    /// </summary>
    public void Step()
    {
        // The countdown keeps falling even after the frame stops at its total.
        if (mImmunityCountdown > 0) //면역 카운트가 0보다 크면
            mImmunityCountdown--;   //면역카운트 프레임 차감

        if (mFrame < mTotalFrame)   //계속 유지되어야 할 프레임(효과)이 최대치보다 작으면
        {
            ++mFrame;               //버프/디버프 프레임 증가

            //현재 버프/디버프 프레임에 의한 버프/디버프 유지시간이 최대에 도달하면서 버프/디버프의 반복횟수가 설정된 횟수보다 작으면
			if (mFrame >= mTotalFrame && mRepeat < mTotalRepeat)
            {
                ++mRepeat;              //버프/디버프의 반복 횟수 증가
                mFrame = 0;             //버프/디버프 프레임 초기화
            }
            
        }

        if (mEffectCurve != null)       //이펙트 커브가 있으면
        {
            mEffectCurve.SetFrame(mFrame);  //현재 프레임에서 이펙트를 사용하도록 설정(프레임에 따른 효과가 다름)
        }
    }

    //버프 확인 함수
    public bool IsBuff()
    {
        return IsBuff(mBuffDebuff);
    }

    //디버프 확인 함수
    public bool IsDebuff()
    {
        return IsDebuff(mBuffDebuff);
    }
    //버프 확인 함수
    public static bool IsBuff(BuffDebuff.BUFF_DEBUFF buffdebuff)
    {
        // Only the order against 1000 is tested, so NONE (-1) also counts as a buff.
        return buffdebuff < BuffDebuff.BUFF_DEBUFF.DEBUFF_POISON;
    }
    //디버프 확인 함수
    public static bool IsDebuff(BuffDebuff.BUFF_DEBUFF buffdebuff)
    {
        return buffdebuff >= BuffDebuff.BUFF_DEBUFF.DEBUFF_POISON;
    }
    //디버프에 대한 면역 시간 가져오기
    public static int GetImmunityFrame(BuffDebuff.BUFF_DEBUFF buffdebuff)
    {
        int immunityFrame = 0;
        if (IsDebuff(buffdebuff))
        {
            // These debuffs get no immunity; poison, blind, stun, bomb and sick get 30 frames, and
            // buffs get 0.
            if (buffdebuff == BUFF_DEBUFF.DEBUFF_BLEEDING ||
				buffdebuff == BUFF_DEBUFF.DEBUFF_SLOW ||
				buffdebuff == BUFF_DEBUFF.DEBUFF_STOP ||
				buffdebuff == BUFF_DEBUFF.DEBUFF_WEAKEN ||
				buffdebuff == BUFF_DEBUFF.DEBUFF_DAMAGE)
            {
                immunityFrame = 0;
            }
            else
            {
                immunityFrame = 30;
            }
        }
        return immunityFrame;
    }
    //버프/디버프 타입 가져오기
    public BuffDebuff.BUFF_DEBUFF GetBuffDebuff()
    {
        return mBuffDebuff;
    }
    //버프/디버프 프레임 가져오기
    public int GetFrame()
    {
        return mFrame;
    }
    //버프/디버프 최대 프레임 가져오기
    public int GetTotalFrame()
    {
        return mTotalFrame;
    }
    //버프/디버프의 면역 카운트 가져오기
    public int GetImmunityCountdown()
    {
        return mImmunityCountdown;
    }
    //버프/디버프의 강도 가져오기
    public float GetPower()
    {
        return mPower;
    }
    //버프/디버프의 반복 횟수 가져오기
    public int GetRepeat()
    {
        return mRepeat;
    }

	//버프/디버프의 최대 반복 횟수 가져오기
    public int GetTotalRepeat()
    {
        return mTotalRepeat;
    }

    //버프/디버프 타입에 따른 이펙트 커브 설정 함수
    public void InitEffectCurve()
    {
        // The old curve is released first, so a type with no curve is left with null rather than a
        // stale curve.
        if (mEffectCurve != null)
        {
            mEffectCurve.Release();
            mEffectCurve = null;
        }

        // Each curve shape has x values from 0 to 100 and is built with mTotalFrame, then set to
        // the current frame so it starts in sync.
        if (mBuffDebuff == BUFF_DEBUFF.DEBUFF_POISON)           //독에 걸렸을 경우
        {
            mPoints[0].x = 0;
            mPoints[0].y = 1.0f;

            mPoints[1].x = 98;
            mPoints[1].y = 1.0f;

            mPoints[2].x = 99;
            mPoints[2].y = 0.9f;

            mPoints[3].x = 100;
            mPoints[3].y = 0;

            

            mEffectCurve = new EffectCurve(mPoints[0], mPoints[1], mPoints[2], mPoints[3], mTotalFrame);
            mEffectCurve.SetFrame(mFrame);
        }
        else if (mBuffDebuff == BUFF_DEBUFF.DEBUFF_STUN)        //스턴에 걸렸을 경우
        {
            mPoints[0].x = 0;
            mPoints[0].y = 1.0f;

            mPoints[1].x = 2;
            mPoints[1].y = 1.5f;

            mPoints[2].x = 95;
            mPoints[2].y = 1.0f;

            mPoints[3].x = 100;
            mPoints[3].y = 0;

            mEffectCurve = new EffectCurve(mPoints[0], mPoints[1], mPoints[2], mPoints[3], mTotalFrame);
            mEffectCurve.SetFrame(mFrame);
        }
        else if (mBuffDebuff == BUFF_DEBUFF.DEBUFF_BLIND)       //실명에 걸렸을 경우
        {
            //do not
        }
        else if (mBuffDebuff == BUFF_DEBUFF.DEBUFF_BLEEDING)    //출혈에 걸렸을 경우
        {
            mPoints[0].x = 0;
            mPoints[0].y = 1.0f;

            mPoints[1].x = 70;
            mPoints[1].y = 0.3f;

            mPoints[2].x = 85;
            mPoints[2].y = 0.1f;

            mPoints[3].x = 100;
            mPoints[3].y = 0;

            mEffectCurve = new EffectCurve(mPoints[0], mPoints[1], mPoints[2], mPoints[3], mTotalFrame);
            mEffectCurve.SetFrame(mFrame);
        }
        else if (mBuffDebuff == BUFF_DEBUFF.DEBUFF_DAMAGE)      //데미지타입
        {
            mPoints[0].x = 0;
            mPoints[0].y = 1.0f;

            mPoints[1].x = 30;
            mPoints[1].y = 0.7f;

            mPoints[2].x = 70;
            mPoints[2].y = 0.3f;

            mPoints[3].x = 100;
            mPoints[3].y = 0;

            mEffectCurve = new EffectCurve(mPoints[0], mPoints[1], mPoints[2], mPoints[3], mTotalFrame);
            mEffectCurve.SetFrame(mFrame);
        }
    }
    //이펙트 커브 가져오기
    public EffectCurve GetEffectCurve()
    {
        return mEffectCurve;
    }

    //실명 타입의 색상 배율 값
    public float GetBlindColorMultiply_()
    {
        int frame = GetFrame();
        int totalFrame = GetTotalFrame();
        // Baseline 0.2, raised near either end: frame 0 gives 1.0, frame 5 gives 0.6, and with
        // total 60, frame 55 gives 0.6 and frame 60 gives 1.0.
        float multiply = 0.2f;

        if (frame < 10)
        {
            multiply += (0.8f * (10 - frame) / 10);
        }
        else if (frame > totalFrame - 10)
        {
            multiply += (0.8f * (frame - (totalFrame - 10)) / 10);
        }

        return multiply;
    }

}
