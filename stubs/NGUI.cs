// Stand-in for the NGUI UI kit: the widgets, tweens and touch helpers that the scripts call.
using System;
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Color color = Color.white;
	public Texture mainTexture;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = Math.Clamp(value, 0f, 1f); }
	}

	/// <summary>No renderer here: there is nothing to size.</summary>
	public void MakePixelPerfect()
	{
	}
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = Math.Clamp(value, 0f, 1f); }
	}
}

/// <summary>The tweens' base: enabled means playing, from `from` (factor 0) to `to` (factor 1).</summary>
public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	public Action onFinished;
	float factor, direction = 1f;

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction > 0f ? 0f : 1f;
		Sample(Vector3.Lerp(from, to, factor));
	}

	void Update()
	{
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		Sample(Vector3.Lerp(from, to, factor));
		if (factor == (direction > 0f ? 1f : 0f))
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	protected abstract void Sample(Vector3 value);
}

public class TweenPosition : UITweener
{
	public bool worldSpace;

	protected override void Sample(Vector3 value)
	{
		if (worldSpace) transform.position = value;
		else transform.localPosition = value;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.PlayForward();
		tween.ResetToBeginning();
		return tween;
	}
}

public class TweenScale : UITweener
{
	protected override void Sample(Vector3 value)
	{
		transform.localScale = value;
	}
}

public class TweenRotation : UITweener
{
	protected override void Sample(Vector3 value)
	{
		transform.localEulerAngles = value;
	}
}

public class UIDragObject : MonoBehaviour
{
	void OnDrag(Vector3 delta)
	{
		if (enabled) transform.position = transform.position + delta;
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public Action onPress, onRelease;

	void OnPress(bool pressed)
	{
		Action action = pressed ? onPress : onRelease;
		if (action != null) action();
	}
}

public class UI2DSpriteAnimation : MonoBehaviour
{
}
