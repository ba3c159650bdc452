/*
 * On Awake, sets the attached Image's alpha to the serialized value (0.75 by default) and keeps
 * its RGB unchanged.
 */
using UnityEngine;

public class DarkBackground : MonoBehaviour {

    [SerializeField]
    private float alpha = 0.75f;

    void Awake()
    {
        UnityEngine.UI.Image image = (UnityEngine.UI.Image)GetComponent<UnityEngine.UI.Image>();
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }
}
