/*
 * Edge-of-screen pointer for one enemy. SetEnemy links the enemy and caches the main camera and
 * this Image. Update does nothing until all three exist; then it either places the arrow on a ring
 * around the screen center, turned toward the enemy, or hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arrow : MonoBehaviour
{
    Enemy mLinkedEnemy;
    Camera mCamera;
    Image mImage;
    
    Color mColorOn;
    Color mColorOff;

    public void SetEnemy(Enemy enemy)
    {
        mLinkedEnemy = enemy;
        GameProcess go = GameProcess.GetInstance();
        if(go != null && mLinkedEnemy != null)
        {
           GameObject cameraGO = go.GetMainCamera();
            if(cameraGO != null)
                mCamera = cameraGO.GetComponent<Camera>();
        }

        mImage = GetComponent<Image>();

        mColorOn = new Color(0, 1, 0, 0.7f);
        mColorOff = new Color(0, 0, 0, 0.0f);
    }

    public Enemy GetEnemy()
    {
        return mLinkedEnemy;
    }

    void Update()
    {
        if (mCamera != null && mImage != null && mLinkedEnemy != null)
        {
            // The enemy is projected at the camera's own height, so only its horizontal position
            // decides where the arrow points.
            Vector3 PosToScreen = mCamera.WorldToScreenPoint(new Vector3(mLinkedEnemy.transform.position.x, mCamera.transform.position.y, mLinkedEnemy.transform.position.z));

            // Integer division happens first, so an odd width such as 1081 gives 540.
            float originX = Screen.width / 2;
            float originY = Screen.height / 2;
            
            float designatedX = PosToScreen.x;
            float designatedY = Screen.height - PosToScreen.y;

            // The arrow shows only beyond 80% of half the screen width; on 1920×1080 that is 768
            // pixels from (960, 540).
            if (Tools.Angle.GetDistance(originX, originY, designatedX, designatedY) > originX * 0.8f)
            {
                float angle = Tools.Angle.GetAngle360(originX, originY, designatedX, designatedY);
                transform.position = new Vector3(originX + Tools.Angle.GetArcX(angle, originY), originY - Tools.Angle.GetArcY(angle, originY));
                transform.localRotation = Quaternion.Euler(0, 0, -angle);
                mImage.color = mColorOn;
            }
            else
            {
                mImage.color = mColorOff;
            }
        }
    }
}
