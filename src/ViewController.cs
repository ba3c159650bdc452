/*
 * Base class for UI view components. It provides a lazily cached RectTransform and an overridable
 * Title that is empty by default.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ViewController : MonoBehaviour {

    private RectTransform cachedRectTransform = null;

    public RectTransform CachedRectTransform
    {
        get
        {
            // RequireComponent ensures a RectTransform exists, so the lookup runs once and later
            // reads use the cache.
            if (cachedRectTransform == null)
            {
                cachedRectTransform = GetComponent<RectTransform>();
            }

            return cachedRectTransform;
        }
    }

    public virtual string Title
    {
        get { return ""; }
        // The base setter discards the value, so Title reads back empty unless it is overridden.
        set { }
    }
}
