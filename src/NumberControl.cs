/*
 * Shows a number with digit images, passing each slot i its place value 1, 10, 100 and so on to
 * the first NumberImage found in the scene.
 */
using UnityEngine;

public class NumberControl : MonoBehaviour {

    //ナンバーに登録する画像
    [SerializeField]
    GameObject[] numbers;
    
	public void Set(long num)
	{
        //ナンバーのクラスを参照・保持しておく
        NumberImage numberImage = FindObjectOfType<NumberImage>();

        int digits = 1; // 1, 10, 100 の位

        for (int i = 0; i < numbers.Length; i++)
        {
            numberImage.NumberImageUpadte(num, digits, numbers, i);

            digits *= 10;
        }
	}
}
