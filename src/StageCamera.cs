/*
 * Eases the camera toward a random point on the y = 0 plane within -5 to 5 on x and z, and picks a
 * new point every 100 to 299 fixed steps.
 */
using UnityEngine;

public class StageCamera : MonoBehaviour
{
    private Vector3 mPositionTo;
    private int mFrame;

    void Start()
    {
        mPositionTo = transform.position;
    }

    void FixedUpdate()
    {
        // Each step covers 0.1% of the remaining distance, so the camera slows as it nears the
        // target.
        transform.position = transform.position + (mPositionTo - transform.position) * 0.001f;

        // mFrame starts at zero, so the first step picks a target at once.
        if (mFrame-- <= 0)
        {
            mFrame = UnityEngine.Random.Range(100, 300);
            mPositionTo = new Vector3(UnityEngine.Random.Range(-5f, 5f), 0, UnityEngine.Random.Range(-5f, 5f));
        }
    }
}
