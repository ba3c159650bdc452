/*
 * Shakes LotteryPrefab at intervals. Update counts frames, and once the count passes 100 it starts
 * a shake and resets the count to -200. The first shake therefore begins on frame 101 and later
 * ones every 301 frames. The shake runs as a coroutine that jitters position and rotation around
 * the starting pose, fades out over decreasePoint seconds and then restores the pose. The shaking
 * flag stops a second shake from starting while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LotteryIconMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject LotteryPrefab;

    /// <summary>
    /// Frame counter. The reset to a negative value makes every wait after the first longer than
    /// the first.
    /// </summary>
    private int iFramCount;
    /// <summary>
    /// Set in shakeGameObject and cleared at the end of a completed coroutine.
    /// </summary>
    private bool shaking = false;

    // Use this for initialization
    void Start ()
    {
        iFramCount = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        iFramCount++;

        if( iFramCount > 100)
        {
            shakeGameObject(LotteryPrefab, 0.3f, 0.2f, false);
            iFramCount = -200;
        }
    }


    /// <summary>
    /// Precondition: decreasePoint &lt; totalShakeDuration. Otherwise it logs and exits without
    /// moving the object.
    /// </summary>
    IEnumerator shakeGameObjectCOR(GameObject objectToShake, float totalShakeDuration, float decreasePoint, bool objectIs2D = false)
    {
        if (decreasePoint >= totalShakeDuration)// ensure that decreasePoint is less than totalShakeDuration
        {
            Log.Print("decreasePoint must be less than totalShakeDuration...Exiting");
            yield break;
        }

        Transform objTransform = objectToShake.transform;
        // The pose is captured once at the start and restored at the end, so any other movement of
        // the object during the shake is overwritten.
        Vector3 defaultPos = objTransform.position;  //default position
        Quaternion defaultRot = objTransform.rotation;   //default rotation
        float counter = 0;

        // Full-strength phase: each frame puts the object up to 0.1 units from defaultPos and
        // tilts it by up to 4 degrees either way.
        while (counter < totalShakeDuration)
        {
            counter += Time.deltaTime;

            float range = 0.1f;
            float angleForShakingZ = 4f;


            if (objectIs2D)
            {
                Vector3 shakePoint = defaultPos + Random.insideUnitSphere * range;
                shakePoint.z = defaultPos.z;   //needed to keep object at Z so it doesn't go beyond the camera's view
                objTransform.position = shakePoint;

                //rotate obj within an angle defined by angleForShakingZ
                objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-angleForShakingZ, angleForShakingZ), new Vector3(0, 0, 1));
            }
            else
            {
                objTransform.position = defaultPos + Random.insideUnitSphere * range;
                //rotate obj within an angle defined by angleForShakingZ
                objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-angleForShakingZ, angleForShakingZ), new Vector3(1, 1, 1));
            }

            yield return null;

            // Since decreasePoint is below totalShakeDuration, this test is met before the outer
            // loop condition can fail, so every shake ends through this fade and the break. With
            // Update's values, about 0.2 s at full strength is followed by about 0.2 s of fade.
            if (counter >= decreasePoint)
            {
                counter = 0;
                while (counter <= decreasePoint)
                {
                    counter += Time.deltaTime;

                    // Example: with decreasePoint 0.2 and counter 0.1, range is 0.05 and the angle
                    // 2 degrees. Both reach 0 as counter reaches decreasePoint.
                    range = Mathf.Lerp(0.1f, 0, counter / decreasePoint);
                    angleForShakingZ = Mathf.Lerp(4, 0, counter / decreasePoint);


                    if (objectIs2D)
                    {
                        Vector3 shakePoint = defaultPos + Random.insideUnitSphere * range;
                        shakePoint.z = defaultPos.z;   //needed to keep object at Z so it doesn't go beyond the camera's view
                        objTransform.position = shakePoint;
                        objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-angleForShakingZ, angleForShakingZ), new Vector3(0, 0, 1));
                    }
                    else
                    {
                        objTransform.position = defaultPos + Random.insideUnitSphere * range;
                        objTransform.rotation = defaultRot * Quaternion.AngleAxis(Random.Range(-angleForShakingZ, angleForShakingZ), new Vector3(1, 1, 1));
                    }

                    yield return null;
                }

                break;
            }
        }

        objTransform.position = defaultPos;   //restore obj's default position
        objTransform.rotation = defaultRot;   //restore obj's default rotation

        shaking = false;
    }
    /// <summary>
    /// Starts a shake only if none is running. Calls made during a shake are ignored, not queued.
    /// </summary>
    void shakeGameObject(GameObject objectToShake, float shakeDuration, float decreasePoint, bool objectIs2D = false)
    {
        if (shaking)
        {
            return;
        }

        shaking = true;
        StartCoroutine(shakeGameObjectCOR(objectToShake, shakeDuration, decreasePoint, objectIs2D));
    }
}
