// Stand-in for the iTween add-on: each tween is a component on its object, run by the frames.
// ValueTo sends its onUpdate message each frame with the colour between From and To; PunchScale
// shakes the scale and settles back. Hash keys are read in any case; easing is always linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }

	public enum EaseType { linear }

	private Hashtable args;
	private bool begun;
	private float elapsed;
	private Vector3 startScale;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		args["type"] = "value";
		target.AddComponent<iTween>().args = args;
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		args["type"] = "punchscale";
		target.AddComponent<iTween>().args = args;
	}

	public static void Stop()
	{
		foreach (GameObject go in GameObject.all.ToArray())
		{
			Stop(go);
		}
	}

	public static void Stop(GameObject target)
	{
		iTween tween;
		while ((tween = target.GetComponent<iTween>()) != null)
		{
			DestroyImmediate(tween);
		}
	}

	private float Get(string key, float defaultValue)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	void Update()
	{
		if (!begun)
		{
			begun = true;
			elapsed = -Get("delay", 0f);
			startScale = transform.localScale;
		}
		elapsed += Time.deltaTime;
		if (elapsed < 0f)
		{
			return;
		}
		float time = Get("time", 1f);
		float t = Math.Min(elapsed / time, 1f);
		bool looping = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		if ((string)args["type"] == "value")
		{
			if (looping)
			{
				float cycle = elapsed / time % 2f;
				t = cycle > 1f ? 2f - cycle : cycle;
			}
			Color from = (Color)args["from"];
			Color to = (Color)args["to"];
			gameObject.SendMessage((string)args["onupdate"], new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t));
		}
		else
		{
			transform.localScale = startScale + (Vector3)args["amount"] * (float)(Math.Sin(t * Math.PI * 4) * (1f - t));
		}
		if (t >= 1f && !looping)
		{
			DestroyImmediate(this);
		}
	}
}

public static class iTweenExtensions
{
	// Nothing needs preparing before a tween in this stand-in.
	public static void Init(GameObject target)
	{
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time, float delay)
	{
		iTween.PunchScale(target, iTween.Hash("amount", amount, "time", time, "delay", delay));
	}
}
