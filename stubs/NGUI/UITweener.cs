// Stand-in for NGUI 3.x (outside code): RealTime and the scale/alpha tweens, played once over duration in real time.
using UnityEngine;

public static class RealTime
{
	// The host steps fixed frames of 1/60 s, whatever Time.timeScale is.
	public static float deltaTime { get { return 1f / 60f; } }
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float mFactor;

	protected void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + RealTime.deltaTime / duration) : 1f;
		Sample(mFactor);
		if (mFactor >= 1f) enabled = false;
	}

	public void ResetToBeginning() { mFactor = 0f; Sample(0f); }

	public void PlayForward() { enabled = true; }

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color.a = Mathf.Lerp(from, to, factor);
	}
}
