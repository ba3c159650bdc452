/*
 * Keeps one scene-surviving object that freezes and restores global game time when P is pressed.
 * Init only forces that object to exist, since Pause(false) changes nothing while unpaused.
 */
using UnityEngine;

public class GlobalPuase : MonoBehaviour
{
    private static GlobalPuase _instance;
    private bool mIsPause;
    private float mTimeScale;
    private float mFixedDeltaTime;

    public static GlobalPuase Instance
    {
        get
        {
            // Created on first access and kept across scene loads by DontDestroyOnLoad.
            if (_instance == null)
            {
                GameObject go = new GameObject("GlobalPuase");
                _instance = go.AddComponent<GlobalPuase>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    public static void Init()
    {
        Instance.Pause(false);
    }

    void Pause(bool pause)
    {
        if (pause)
        {
            if (!mIsPause)
            {
                mIsPause = true;

                // Saved so resuming restores the scale in effect before, e.g. a slow-motion 0.5,
                // not a fixed 1.
                mTimeScale = Time.timeScale;
                mFixedDeltaTime = Time.fixedDeltaTime;

                Time.timeScale = 0f;
                Time.fixedDeltaTime = 0.0f;
            }
        }
        else
        {
            if (mIsPause)
            {
                mIsPause = false;

                Time.timeScale = mTimeScale;
                Time.fixedDeltaTime = mFixedDeltaTime;
            }
        }
    }

    void Update()
    {
        // P Key
        if (Input.GetKeyDown(KeyCode.P))
        {
            Pause(!mIsPause);
        }
    }
}
