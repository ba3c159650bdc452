/*
 * Destroys its own game object on its 46th fixed-update step.
 */
using UnityEngine;

public class EffectTeeth : MonoBehaviour {
    int mFrame;
    private void FixedUpdate()
    {
        if (mFrame++ >= 45)
        {
            Destroy(gameObject);
        }
    }
}
