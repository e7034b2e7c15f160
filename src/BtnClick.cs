using UnityEngine;

/// <summary>
/// A game button: records its name in btnname and hands the click to its screen's handler
/// (target.SendMessage(functionName)). While enableClick is false clicks are ignored; clicks come
/// back on by themselves 0.5 s (real time, paused or not) after they were turned off.
/// </summary>
public class BtnClick : MonoBehaviour
{
	public static string btnname;
	public static bool enableClick = true;
	public GameObject target;
	public string functionName;

	private static float offSince = -1f;

	void Update()
	{
		// Every button runs this; the first one to see clicks off notes the time.
		if (enableClick)
		{
			offSince = -1f;
		}
		else if (offSince < 0f || Time.realtimeSinceStartup < offSince)
		{
			offSince = Time.realtimeSinceStartup;
		}
		else if (Time.realtimeSinceStartup - offSince >= 0.5f)
		{
			enableClick = true;
		}
	}

	void OnClick()
	{
		if (!enableClick)
		{
			return;
		}
		btnname = gameObject.name;
		target.SendMessage(functionName);
	}
}
