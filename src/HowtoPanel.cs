/*
 * Steps through the how-to sprites with next and back buttons. Each press moves boradNumber by
 * one, clamps it to the sprite range, shows that sprite and plays the decision sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowtoPanel : MonoBehaviour
{
    [SerializeField]
    private Image BoradImage;

    [SerializeField]
    private GameObject backButton;

    [SerializeField]
    private GameObject nextButton;

    [SerializeField]
    private Sprite[] howtoBorad;

    int boradNumber;

    public void PushNextButton()
    {
        backButton.SetActive(true);
        boradNumber += 1;

        // Reaching the last index hides the next button. With 3 sprites, presses go 0→1→2, and at
        // 2 (≥ Length − 1) next is hidden.
        if (boradNumber >= howtoBorad.Length - 1)
        {
            nextButton.SetActive(false);
            boradNumber = howtoBorad.Length - 1;
        }

        BoradImage.sprite = howtoBorad[boradNumber];

        AudioManager.instance.PlaySE("01_decision");

    }

    public void PushBackButton()
    {
        nextButton.SetActive(true);
        boradNumber -= 1;

        // Reaching index 0 hides the back button. Each next press shows it again.
        if (boradNumber <= 0)
        {
            backButton.SetActive(false);
            boradNumber = 0;
        }

        BoradImage.sprite = howtoBorad[boradNumber];

        AudioManager.instance.PlaySE("01_decision");

    }
}
