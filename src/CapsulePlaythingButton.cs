/*
 * Button handlers for a capsule. YesButton passes this button, with its serialized rarity, to
 * CapsuleManager.ProductEquipment, and the animation callbacks open the normal or rare capsule
 * object and then destroy the button. Back handling destroys the button, and CapsuleManagerDestroy
 * removes the persistent manager unless a fade is running.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

// ガチャおもちゃボタン（通常おもちゃボタン、レアおもちゃボタン）
public class CapsulePlaythingButton : BackButton
{
    bool isTouchEnd;

    [SerializeField]
    private Capsule.CAPSULE_RARITY _rarity;

    /// <summary>
    /// ボタンが持つレアリティ情報
    /// </summary>
    public Capsule.CAPSULE_RARITY rarity
    {
        get { return _rarity; }
    }

    CapsuleManager capsuleManager;
    // Start is called before the first frame update
    void Start()
    {
        capsuleManager = FindObjectOfType<CapsuleManager>();
    }


    public void CapsulePlayshingOpenButton()
    {
        Animator currenButton = this.gameObject.GetComponent<Animator>();

        currenButton.SetBool("Gatya", true);
    }

    public void EndCapsulePlayshingOpenAnimation()
    {
        string capsuleName;

        // isRareCapsuleToy decides which capsule object is found by name and told to open.
        if (capsuleManager.isRareCapsuleToy)
        {
            capsuleName = "CapsuleRare";
        }
        else
        {
            capsuleName = "CapsuleNormal";
        }
        GameObject capsuleObj = GameObject.Find(capsuleName);

        Animator capsuleAnimator = capsuleObj.GetComponent<Animator>();

        capsuleAnimator.SetBool("isOpen", true);

        Destroy(this.gameObject);
    }

    public void CapsuleManagerDestroy()
    {
        if (FadeManager.instance.IsFade)
            return;

        Destroy(capsuleManager.gameObject);
    }

    public void YesButton()
    {
        capsuleManager.ProductEquipment(this);
    }

    public void BackButton()
    {
        Destroy(this.gameObject);
    }

    public override void PushButton()
    {
        Destroy(this.gameObject);
    }
}
