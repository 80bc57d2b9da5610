// Stand-in for the NGUI toolkit's controls (progress bar, slider, scroll bar, toggle), the grid, and the
// drag, scroll and sound components, which only hold the fields the scripts set.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float mValue;
	public List<Action> onChange = new List<Action>();

	// Clamped to 0..1; a new value calls every onChange callback.
	public float value {
		get { return mValue; }
		set {
			float v = Math.Max(0f, Math.Min(1f, value));
			if (v == mValue) return;
			mValue = v;
			foreach (Action a in onChange.ToArray()) a();
		}
	}
}

public class UISlider : UIProgressBar
{
	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
	bool mValue;
	bool started;
	public List<Action> onChange = new List<Action>();

	// Before Start a value is only kept; Start then notifies the starting value once.
	public bool value {
		get { return mValue; }
		set {
			if (value == mValue) return;
			mValue = value;
			if (started) Notify();
		}
	}

	void Start()
	{
		started = true;
		Notify();
	}

	void Notify()
	{
		foreach (Action a in onChange.ToArray()) a();
	}
}

// Lays its children out in a column ordered by name.
public class UIGrid : MonoBehaviour
{
	const float cellHeight = 100f;
	public bool repositionNow;
	public bool sorted;

	void Update()
	{
		if (repositionNow) {
			repositionNow = false;
			Reposition();
		}
	}

	public virtual void Reposition()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) children.Add(transform.GetChild(i));
		if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.gameObject.name, b.gameObject.name));
		int row = 0;
		for (int i = 0; i < children.Count; i++) {
			children[i].SetSiblingIndex(i);
			if (children[i].gameObject.activeSelf) {
				children[i].localPosition = new Vector3(0f, -cellHeight * row, 0f);
				row++;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UIDraggableCamera : MonoBehaviour
{
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
}
