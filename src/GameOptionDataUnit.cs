/*
 * Holds six option values, four flags and two integers, which the constructor and init both reset
 * to false and zero.
 */
using UnityEngine;

public class GameOptionDataUnit
{
    public bool bBGMSound;
    public bool bEffectSound;
    public bool bAlarm;
    public bool bVib;
    public int ControlSensitivity;
    public int GraphicSensitivity;

    public GameOptionDataUnit()
    {
        init();
    }

    public void init()
    {
        bBGMSound = false;
        bEffectSound = false;
        bAlarm = false;
        bVib = false;
        ControlSensitivity = 0;
        GraphicSensitivity = 0;
    }
}
