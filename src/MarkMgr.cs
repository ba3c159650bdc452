/*
 * Adds or removes a single marker child: set(true) instantiates MarkPrefab at most once and
 * offsets it toward the parent's upper-right corner, and set(false) destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkMgr : MonoBehaviour {

    [SerializeField]
    private GameObject MarkPrefab;

    private GameObject mMark;
    
    public void set(bool state,bool isTopMenu = false)
    {
        if(state)
        {
            if(mMark == null)
            {
                Vector2 p_size = GetComponent<RectTransform>().sizeDelta;
                mMark = Instantiate(MarkPrefab, transform);
                Vector2 c_size = mMark.GetComponent<RectTransform>().sizeDelta;

                Vector3 local_pos = mMark.transform.localPosition;
                // With a 200x100 parent and a 40x40 mark, x = 100 - 10 = 90 and y = 50 - 10 = 40.
                // For the top menu y is 50 - 20 = 30, so the mark's top edge meets the parent's
                // top edge.
                local_pos.x = (p_size.x / 2) - (c_size.x / 4);
                if(isTopMenu)
                {
                    local_pos.y = (p_size.y / 2) - (c_size.y / 2);
                }
                else
                {
                    local_pos.y = (p_size.y / 2) - (c_size.y / 4);
                }

                mMark.transform.localPosition = local_pos;
            }

        }
        else
        {
            if(mMark != null)
            {
                Destroy(mMark);
                mMark = null;
            }
        }
    }
}
