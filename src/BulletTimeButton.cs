/*
 * Shows the remaining bullet-time count on the child Text and dims the button to 40% opacity when
 * the count is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletTimeButton : MonoBehaviour
{
    public void SetBulletTimeCount(int count)
    {
        GetComponentInChildren<Text>().text = count + "";
        if (count == 0)
        {
            GetComponent<CanvasGroup>().alpha = 0.4f;
        }
        else
        {
            GetComponent<CanvasGroup>().alpha = 1f;
        }
    }
}
