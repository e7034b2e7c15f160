/*
 * Each frame turns the mouse offset from screen centre into a -1 to 1 value per axis, divided by
 * range (floored at 0.1). It eases toward that value and tilts the object from its starting
 * rotation by up to degrees.x about Y and degrees.y about X.
 */
using UnityEngine;

/// <summary>
/// Tilts the attached widget Left/Right and Up/Down based on the mouse position.
/// </summary>

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	public Vector2 degrees = new Vector2(5f, 3f);
	public float range = 1f;

	void Start()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update()
	{
		float delta = RealTime.deltaTime;
		Vector3 mp = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		if (range < 0.1f) range = 0.1f;
		// With range 0.5 and the mouse at three quarters of the width, (0.75w-0.5w)/0.5w/0.5 = 1,
		// a full tilt.
		float moveX = Mathf.Clamp((mp.x - halfWidth) / halfWidth / range, -1f, 1f);
		float moveY = Mathf.Clamp((mp.y - halfHeight) / halfHeight / range, -1f, 1f);
		mRot = Vector2.Lerp(mRot, new Vector2(moveX, moveY), delta * 5f);
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
