using System;
using UnityEngine;

/// <summary>
/// Raises press and drag events from the mouse (touch) while its object is active: onBeginPress
/// when the press starts, onDrag with the movement since the last frame while held, onEndPress on
/// release.
/// </summary>
public class TouchEventHandler : SingletonMonoBehaviour<TouchEventHandler>
{
	public event Action onBeginPress;
	public event Action onEndPress;
	public event Action<Vector2> onDrag;

	bool isPress = false;
	Vector2 prevPos;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			isPress = true;
			prevPos = Input.mousePosition;
			if (onBeginPress != null)
			{
				onBeginPress();
			}
		}
		else if (isPress == true && Input.GetMouseButton(0))
		{
			Vector2 pos = Input.mousePosition;
			Vector2 delta = pos - prevPos;
			prevPos = pos;
			// Only an actual move is a drag.
			if (delta != Vector2.zero && onDrag != null)
			{
				onDrag(delta);
			}
		}

		if (isPress == true && Input.GetMouseButtonUp(0))
		{
			isPress = false;
			if (onEndPress != null)
			{
				onEndPress();
			}
		}
	}
}
