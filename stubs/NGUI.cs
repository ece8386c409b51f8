// Stand-in for the NGUI add-on: the widgets, buttons and tweens that the game's scripts use, with
// nothing drawn. A click is the OnClick message that NGUI's camera would send to the object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
}

// Enabled while its slot may be pressed; the scale it tweens is not drawn.
public class TweenScale : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

// On a click, plays the target's clip and then sends callWhenFinished to the event receiver.
// Played forward it first shows the target's object; in reverse it hides it when done.
public class UIButtonPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;
	public bool reverse;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void OnClick()
	{
		if (target != null)
		{
			if (!reverse) target.gameObject.SetActive(true);
			target.Play(clipName);
			if (reverse) target.gameObject.SetActive(false);
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished);
		}
	}
}
