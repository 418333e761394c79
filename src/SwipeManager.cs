using UnityEngine;

/// <summary>
/// Detects a flick from the press and release positions of the mouse (touch) and calls Flick with
/// direction set. The check runs in LateUpdate, so subclasses keep Update for themselves.
/// </summary>
public class SwipeManager : MonoBehaviour
{
	public enum DIRECTION
	{
		FLICK_LEFT,
		FLICK_RIGHT,
		FLICK_UP,
		FLICK_DOWN,
	}

	protected DIRECTION direction;	//フリックした方向

	[SerializeField]
	float flickDistance = 50f;		//フリックと見なす距離

	Vector3 touchStartPos;
	bool isTouch = false;

	void LateUpdate()
	{
		if (Input.GetMouseButtonDown(0))
		{
			touchStartPos = Input.mousePosition;
			isTouch = true;
		}

		if (isTouch == true && Input.GetMouseButtonUp(0))
		{
			isTouch = false;
			CheckFlick(Input.mousePosition);
		}
	}

	//フリックした方向を決める
	void CheckFlick(Vector3 touchEndPos)
	{
		float distanceX = touchEndPos.x - touchStartPos.x;
		float distanceY = touchEndPos.y - touchStartPos.y;

		// A move shorter than flickDistance on both axes is a tap, not a flick.
		if (Mathf.Abs(distanceX) < flickDistance && Mathf.Abs(distanceY) < flickDistance)
		{
			return;
		}

		// The longer axis decides the direction.
		if (Mathf.Abs(distanceX) >= Mathf.Abs(distanceY))
		{
			direction = distanceX > 0 ? DIRECTION.FLICK_RIGHT : DIRECTION.FLICK_LEFT;
		}
		else
		{
			direction = distanceY > 0 ? DIRECTION.FLICK_UP : DIRECTION.FLICK_DOWN;
		}

		Flick();
	}

	/// <summary>フリックしたとき</summary>
	public virtual void Flick()
	{
	}
}
