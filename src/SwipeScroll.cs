/*
 * Slides its own transform by an offset along an easing curve, and turns flicks found by its
 * SwipeManager base into SwipeButton pushes. SetUpScrollPos records the start position and the
 * offset and sets isEasing. Update then adds the eased part of the offset to the start each frame
 * until _duration has passed. SwipeButton reads isEasing and refuses new moves mid-slide.
 */
using UnityEngine;

public class SwipeScroll : SwipeManager
{
    [SerializeField]
    private Easing.TYPE easetype;

    /// <summary>目的位置</summary>
    private Vector2 _destPos;
    public bool isEasing = false;
    private Vector2 _prevPos;
    private double nowTime = 0;
    /// <summary>間隔</summary>
    [SerializeField]
    private double _duration;

    [SerializeField]
    private SwipeButton button;

    /// <summary>スワイプしたとき</summary>
    public override void Flick()
    {
        switch (direction)
        {
            case DIRECTION.FLICK_LEFT:
                button.PushLeft();
                break;

            case DIRECTION.FLICK_RIGHT:
                button.PushRight();
                break;

            case DIRECTION.FLICK_UP:
                button.PushUp();
                break;

            case DIRECTION.FLICK_DOWN:
                button.PushDown();
                break;
        }
    }

    /// <summary>
    /// スクロール設定
    /// </summary>
    public void SetUpScrollPos(Vector2 value, double duration = 0)
    {
        // The value is an offset from the current local position, not a target position.
        _destPos = value;
        _prevPos = new Vector2(transform.localPosition.x, transform.localPosition.y);
        // A non-zero duration replaces _duration for this slide and later ones; 0 keeps the
        // current value.
        if (duration != 0) _duration = duration;
        nowTime = 0;
        isEasing = true;
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        if (isEasing == true)
        {
            // Easingクラスのインスタンスを生成
            Easing.Easing e = new Easing.Easing();
            Vector2 nextPos;
            nextPos = new Vector2();
            // 経過時間を加算
            nowTime += Time.deltaTime;
            // Clamping makes the last frame use exactly _duration before easing stops.
            if (nowTime > _duration)
            {
                nowTime = _duration;
                isEasing = false;
            }

            //目的座標 - 元座標
            nextPos.x = (float)e.calcEasing(nowTime, _duration, _destPos.x, 0, easetype);
            nextPos.y = (float)e.calcEasing(nowTime, _duration, _destPos.y, 0, easetype);
            Vector3 tempPos = transform.localPosition;
            tempPos.x = _prevPos.x + nextPos.x;
            tempPos.y = _prevPos.y + nextPos.y;
            transform.localPosition = tempPos;
        }
    }

}
