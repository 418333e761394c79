/*
 * Draws one decimal digit as a sprite and picks the digit at a given place value out of a larger
 * number: (allNum / digitNum) % 10. Example: 472 with digitNum 10 gives 47 % 10 = 7, which is set
 * on the target object's NumberImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberImage : MonoBehaviour
{
    [SerializeField]
    private Sprite[] m_sprite = new Sprite[10];

    /// <summary>
    /// num indexes m_sprite directly, so it must be 0 to 9; a negative input to the helpers below
    /// would give a negative remainder and fail here.
    /// </summary>
    public void SetNumber(long num)
    {
        Image image = gameObject.GetComponent<Image>();
        image.sprite = m_sprite[num];
    }

    public void NumberImageUpadte(long allNum, int digitNum, GameObject[] GetNumber, int arrayNum)
    {
        long tempNum;
        tempNum = allNum;
        tempNum = tempNum / digitNum;
        tempNum = tempNum % 10;
        NumberImage number = GetNumber[arrayNum].GetComponent<NumberImage>();
        number.SetNumber(tempNum);
    }

    public void NumberImageInstanceUpadte(int allNum, int digitNum, GameObject GetNumber)
    {
        int tempNum;
        tempNum = allNum;
        tempNum = tempNum / digitNum;
        tempNum = tempNum % 10;
        NumberImage number = GetNumber.GetComponent<NumberImage>();
        number.SetNumber(tempNum);
    }
}
