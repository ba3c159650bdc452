/*
 * Tints a button's two child images on wake: the child named BackImage gets backColor and
 * FrameImage gets frameColor, both set in the inspector, so one prefab can take different colours
 * per instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMgr : MonoBehaviour {
    [SerializeField]
    private Color backColor;
    [SerializeField]
    private Color frameColor;

    void Awake()
    {
        Transform child1 = MainHandlerMgr.GetTransformInChildren(this.gameObject, "BackImage");
        Image image1 = child1.gameObject.GetComponent<Image>();
        image1.color = backColor;

        Transform child2 = MainHandlerMgr.GetTransformInChildren(this.gameObject, "FrameImage");
        Image image2 = child2.gameObject.GetComponent<Image>();
        image2.color = frameColor;
    }
}
