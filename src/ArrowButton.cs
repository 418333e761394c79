/*
 * Turns left and right presses into page scrolls of the icon list. A press is ignored while
 * buttonScroll is easing or when iconMaker reports no page that way; otherwise buttonMaker
 * rebuilds its buttons and buttonScroll is sent an offset of rowCount times betweenX, negative for
 * left.
 */
using UnityEngine;

public class ArrowButton : SwipeButton
{
    /// <summary>
    /// 親のScrollRectのリスト
    /// </summary>
    [SerializeField]
    protected ListIconMaker iconMaker;

    [SerializeField]
    protected SwipeScroll buttonScroll;

    [SerializeField]
    protected ButtonMaker buttonMaker;

    public override void PushLeft()
    {
        //scrollScriptがイージング中だったら、ボタン入力を受け付けない
        if (buttonScroll.isEasing)
        {
            return;
        }

        //左に行けるだけ行けるか
        if (iconMaker.CheckCanScrollNext())
        {
            //左にスクロールするだけの値になるので、正に直す
            Vector2 pos = new Vector2(0, 0);
            pos.x = buttonMaker.betweenX;


            //ボタンを更新する
            buttonMaker.UpdateButtonCreate();

            //ボタンスクロールの位置を指定
            //左に行くので、負にする
            Vector2 scrollPos = new Vector2();
            // With rowCount 3 and betweenX 200 this gives -600 for left and 600 for right.
            scrollPos.x = -iconMaker.rowCount * pos.x;
            buttonScroll.SetUpScrollPos(scrollPos, 0);


        }


    }

    public override void PushRight()
    {
        //scrollScriptがイージング中だったら、ボタン入力を受け付けない
        if (buttonScroll.isEasing)
        {
            return;
        }

        //右に行けるだけ行けるか
        if (iconMaker.CheckCanScrollBack())
        {
            //スクロールするだけの値
            Vector2 pos = new Vector2(0, 0);
            pos.x = buttonMaker.betweenX;


            //ボタンを更新する
            buttonMaker.UpdateButtonCreate();

            //ボタンスクロールの位置を指定
            //右に行くので、正のままでいい
            Vector2 scrollPos = new Vector2();
            scrollPos.x = iconMaker.rowCount * pos.x;
            buttonScroll.SetUpScrollPos(scrollPos, 0);
        }

    }

    /// <summary>
    /// Vertical presses do nothing.
    /// </summary>
    public override void PushUp() { }

    public override void PushDown() { }
}
