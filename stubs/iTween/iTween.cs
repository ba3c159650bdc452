// Stand-in for the iTween plugin (Pixelplacement): only ValueTo with a Vector2, Hash and the ease
// the project uses. The tween runs on a component added to the target, one step a frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutSine,
	}

	private Hashtable args;
	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Reads "from", "to" (Vector2), "time", "delay" (seconds), "easetype", and calls "onupdate"
	// with each value and "oncomplete" at the end (Action<object> callbacks).
	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = args.ContainsKey("delay") ? (float)args["delay"] : 0f;
		float time = (float)args["time"];
		if (elapsed < delay)
			return;

		float t = time > 0f ? Math.Min(1f, (elapsed - delay) / time) : 1f;
		float e = (float)Math.Sin(t * Math.PI / 2);	// easeOutSine
		Vector2 from = (Vector2)args["from"];
		Vector2 to = (Vector2)args["to"];
		Vector2 value = new Vector2(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e);

		Action<object> onupdate = args["onupdate"] as Action<object>;
		if (onupdate != null)
			onupdate(value);

		if (t >= 1f)
		{
			Action<object> oncomplete = args["oncomplete"] as Action<object>;
			Destroy(this);
			if (oncomplete != null)
				oncomplete(null);
		}
	}
}
