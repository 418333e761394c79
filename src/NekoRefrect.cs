/*
 * Keeps a cat object upright and turns its collisions while circling into a flip of
 * MainNekoMotion's direction. Update records the Rigidbody2D velocity every frame, so the
 * collision handler can use the value from before the impact. It also overwrites the rotation and
 * pins the object to its start position while NekoData's state is moving. OnCollisionEnter2D
 * reflects the recorded velocity across the first contact normal, flips each direction axis whose
 * sign disagrees with the reflection, and sets ObstacleHitflag.
 */
using UnityEngine;
public class NekoRefrect : MonoBehaviour
{
    private Vector2 lastVelocity;       // 直前の速度
    private Rigidbody2D rb;                // 自分のRigidbody2D
    private Vector3 strage;            // ずれた際に戻す
    [HideInInspector]
    private MainNekoMotion NekoMotionCS;
    [HideInInspector]
    private NekoData nekoDataCs;
    void Start()
    {
        this.NekoMotionCS = this.GetComponent<MainNekoMotion>();
        this.nekoDataCs = this.GetComponent<NekoData>();
        this.strage = this.gameObject.transform.position;
        this.rb = this.GetComponent<Rigidbody2D>();
        this.strage = this.gameObject.transform.position;
        
    }
    void Update()
    {
        // Recorded each frame because by the time OnCollisionEnter2D runs, the body's velocity
        // already reflects the impact.
        this.lastVelocity = rb.velocity;
        
        Quaternion quaternion = new Quaternion(0f,0f,0f,0f);
        // Rotation is overwritten every frame so collisions cannot spin the cat.
        this.gameObject.transform.rotation = quaternion;
        //回転をしないように制限
        if (nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_MOVING)
        {
            // While moving, the object is snapped back every frame to the position stored in
            // Start.
            this.gameObject.transform.position = strage;
        }
    }
    //マスクなどにあたったときに反射させるための挙動
    void OnCollisionEnter2D(Collision2D coll)
    {
        //円形に動く実装を行っているときに限る場合の処理
        if (this.nekoDataCs.nekoState == NekoData.NekoState.NEKOSTATE_CIRCLING)
        {
            //ねこの反射角処理
            Vector2 reflected = Vector2.Reflect(this.lastVelocity, coll.contacts[0].normal);
            // Each component ends up as -1 or 1 and multiplies the matching axis of the motion
            // direction.
            Vector2 nekodirection = new Vector2(0, 0);
            //x方向への挙動を調整する
            if (reflected.x < 0.0f)
            {
                // A negative reflected x with a positive current direction gives -1 and flips the
                // axis; matching signs give 1 and keep it. For example, direction.x 0.5 with
                // reflected.x -0.3 becomes -0.5.
                if (this.NekoMotionCS.direction.x > 0.0f)
                {
                    nekodirection.x = -1.0f;
                }
                else
                {
                    nekodirection.x = 1.0f;
                }
            }
            else
            {
                if (this.NekoMotionCS.direction.x < 0.0f)
                {
                    nekodirection.x = -1.0f;
                }
                else
                {
                    nekodirection.x = 1.0f;
                }
            }
            //y方向への挙動の調整
            if (reflected.y < 0.0f)
            {
                if (this.NekoMotionCS.direction.y > 0.0f)
                {
                    nekodirection.y = -1.0f;
                }
                else
                {
                    nekodirection.y = 1.0f;
                }
            }
            else
            {
                if (this.NekoMotionCS.direction.y < 0.0f)
                {
                    nekodirection.y = -1.0f;
                }
                else
                {
                    nekodirection.y = 1.0f;
                }
            }
            NekoMotionCS.direction.x = NekoMotionCS.direction.x * nekodirection.x;
            NekoMotionCS.direction.y = NekoMotionCS.direction.y * nekodirection.y;
            // Set on every collision while circling, even when neither axis flipped.
            this.NekoMotionCS.ObstacleHitflag = true;
        }
    }
}
