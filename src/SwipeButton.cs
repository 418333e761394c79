/*
 * Keeps a page index on each axis, nowNumX in 0..countX-1 and nowNumY in 0..countY-1. When a move
 * stays in range, it asks swipeScroll to slide by betweenX or betweenY. Each Push method drops
 * input while a slide is still running. Its Check method then both tests and advances the index,
 * so the index and the scrolled position move together.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeButton : MonoBehaviour
{
    [SerializeField]
    protected SwipeScroll swipeScroll;

    /// <summary>
    /// With a count of 1 or less on an axis, no move along that axis is ever allowed.
    /// </summary>
    [SerializeField]
    int countX;
    [SerializeField]
    int countY;
    int nowNumX = 0;
    int nowNumY = 0;

    [SerializeField]
    float betweenX;
    [SerializeField]
    float betweenY;

    public virtual void PushLeft()
    {
        // Ignoring input mid-slide keeps the index from running ahead of the position.
        if (swipeScroll.isEasing == true)
        {
            return;
        }

        if (CheckPushLeft()) {
            Vector2 result = new Vector2(0, 0);
            result.x = betweenX;
            Vector2 plus = new Vector2();
            // The next page shifts the content by -betweenX; PushRight goes back with +betweenX.
            plus.x = -result.x;
            swipeScroll.SetUpScrollPos(plus);
        }
    }

    public virtual void PushRight()
    {
        if (swipeScroll.isEasing == true)
        {
            return;
        }

        if (CheckPushRight()) {
            Vector2 result = new Vector2(0, 0);
            result.x = betweenX;
            Vector2 plus = new Vector2();
            plus.x = result.x;
            swipeScroll.SetUpScrollPos(plus);
        }
    }

    public virtual void PushUp()
    {
        if (swipeScroll.isEasing == true)
        {
            return;
        }

        if (CheckPushUp()) {
            Vector2 result = new Vector2(0, 0);
            result.y = betweenY;
            Vector2 plus = new Vector2();
            // Up raises nowNumY and shifts by +betweenY; down does the reverse.
            plus.y = result.y;
            swipeScroll.SetUpScrollPos(plus);
        }
    }

    public virtual void PushDown()
    {
        if (swipeScroll.isEasing == true)
        {
            return;
        }

        if (CheckPushDown()) {
            Vector2 result = new Vector2(0, 0);
            result.y = betweenY;
            Vector2 plus = new Vector2();
            plus.y = -result.y;
            swipeScroll.SetUpScrollPos(plus);
        }
    }

    protected virtual bool CheckPushLeft()
    {
        // Example: countX 3 lets nowNumX go 0, 1, 2; a third PushLeft sees 3 > 2 and returns
        // false. Overrides must also advance the index, because the Push methods rely on it.
        if (nowNumX + 1 > countX - 1)
        {
            return false;
        }

        nowNumX ++;
        return true;
    }

    protected virtual bool CheckPushRight()
    {
        if (nowNumX - 1 < 0)
        {
            return false;
        }

        nowNumX --;
        return true;
    }

    protected virtual bool CheckPushUp()
    {
        if (nowNumY + 1 > countY - 1)
        {
            return false;
        }

        nowNumY ++;
        return true;
    }

    protected virtual bool CheckPushDown()
    {
        if (nowNumY - 1 < 0)
        {
            return false;
        }

        nowNumY --;
        return true;
    }
}
