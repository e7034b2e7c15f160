// Stand-in for NGUI 3.x (outside code): buttons, sliders, popup lists, event listeners and EventDelegate.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	public MonoBehaviour target;
	public string methodName;
	Callback mCall;

	public EventDelegate(Callback call) { mCall = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		// A target that has no parameterless method of that name, public or private, throws here;
		// NGUI's EventDelegate checks that it can call the method before calling it.
		if (mCall != null) mCall();
		else target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
			null, System.Type.EmptyTypes, null).Invoke(target, null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; i < list.Count; i++) list[i].Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (!isEnabled) return;
		// UIButton.current stays set after the handlers run here; NGUI's UIButton clears it once
		// they have run.
		current = this;
		EventDelegate.Execute(onClick);
	}
}

public class UISlider : MonoBehaviour
{
	public static UISlider current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	public string value
	{
		get { return mSelected; }
		set
		{
			if (value == mSelected) return;
			mSelected = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public VoidDelegate onClick;
	public VoidDelegate onDragStart;
	public VoidDelegate onDragEnd;
	public VectorDelegate onDrag;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener l = go.GetComponent<UIEventListener>();
		return l != null ? l : go.AddComponent<UIEventListener>();
	}
}
