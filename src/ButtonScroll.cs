/*
 * Moves this object horizontally with an easing curve. SetUpScrollPos records the start position
 * and the target, resets the clock and turns on isEasing. Update then advances the clock each
 * frame until the duration is reached. Only x changes: the eased amount is added to the recorded
 * start x, so _destPos.x acts as an offset from where the scroll began.
 */
using UnityEngine;
using UnityEngine.UI;
using Easing;

public class ButtonScroll : MonoBehaviour
{
    Vector2 _destPos;
    Vector2 _prevPos;
    double nowTime;

    [SerializeField]
    Easing.TYPE easetype;
    [SerializeField]
    double _duration;

    public bool isEasing = false;

    [SerializeField]
    private ButtonMaker buttonMaker;

    public void SetUpScrollPos(Vector2 value, double duration = 0)
    {
        _destPos = value;
        _prevPos = new Vector2(transform.localPosition.x, transform.localPosition.y);
        // A duration of 0 means "keep the current one", so the serialized _duration is used. For
        // example, SetUpScrollPos(v) after SetUpScrollPos(v, 0.5) still eases over 0.5 seconds.
        if(duration != 0)
        {
            _duration = duration;
        }

        nowTime = 0;

        isEasing = true;
    }

    public void SetButtonMaker(ButtonMaker maker)
    {
        buttonMaker = maker;
    }

    void Update()
    {
        if(isEasing == true)
        {
            Easing.Easing ease = new Easing.Easing();
            Vector2 changedValue;
            changedValue = new Vector2();

            nowTime += Time.deltaTime;

            // The clock is clamped so the last frame is evaluated exactly at _duration. Clearing
            // isEasing here stops any further movement after that frame.
            if (nowTime > _duration)
            {
                nowTime = _duration;
                isEasing = false;
            }

            changedValue.x = (float)ease.calcEasing(nowTime, _duration, _destPos.x, 0,easetype);
            // Only x is replaced, so y and z keep whatever they were.
            Vector3 pos = transform.localPosition;
            pos.x = _prevPos.x + changedValue.x;

            transform.localPosition = pos;
        }
    }
}
