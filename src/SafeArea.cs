/*
 * Fits a UI RectTransform to the device's safe area every frame by turning Screen.safeArea's pixel
 * rectangle into normalized anchors clamped to the inspector limits.
 */
using UnityEngine;

public class SafeArea : MonoBehaviour
{
    private RectTransform mRT;
    [SerializeField] private float limitAnchorMinX;
    [SerializeField] private float limitAnchorMinY;
    [SerializeField] private float limitAnchorMaxX = 1.0f;
    [SerializeField] private float limitAnchorMaxY = 1.0f;

	// Use this for initialization
	void Start ()
    {
        // Without a RectTransform, mRT stays null and Update does nothing.
        mRT = this.gameObject.GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (mRT != null)
        {
            // Pixels become 0..1: a safe area starting at x 132 on a 2436-wide screen gives
            // 132/2436 ≈ 0.054.
            float anchorMinX = (float)Screen.safeArea.min.x / Screen.width;
            float anchorMinY = (float)Screen.safeArea.min.y / Screen.height;
            float anchorMaxX = (float)Screen.safeArea.max.x / Screen.width;
            float anchorMaxY = (float)Screen.safeArea.max.y / Screen.height;

            // Min anchors are raised to their limits and max anchors lowered to theirs, e.g.
            // limitAnchorMinX 0.1 turns 0.054 into 0.1.
            if (anchorMinX < limitAnchorMinX)
            {
                anchorMinX = limitAnchorMinX;
            }
            if (anchorMinY < limitAnchorMinY)
            {
                anchorMinY = limitAnchorMinY;
            }
            if (anchorMaxX > limitAnchorMaxX)
            {
                anchorMaxX = limitAnchorMaxX;
            }
            if (anchorMaxY > limitAnchorMaxY)
            {
                anchorMaxY = limitAnchorMaxY;
            }
            
            // Writes only on change, so an unchanged safe area leaves the RectTransform untouched.
            if (mRT.anchorMin.x != anchorMinX || 
                mRT.anchorMin.y != anchorMinY ||
                mRT.anchorMax.x != anchorMaxX ||
                mRT.anchorMax.y != anchorMaxY)
            {
                mRT.anchorMin = new Vector2(anchorMinX, anchorMinY);
                mRT.anchorMax = new Vector2(anchorMaxX, anchorMaxY);
            }
        }
    }
}
