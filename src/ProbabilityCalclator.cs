/*
 * Random helpers: one returns true with a given percent chance, the other picks a dictionary key
 * weighted by its value. The int overloads convert their input and call the float versions.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ProbabilityCalclator
{
    /// <summary>
    /// percentの値に与えられたパーセントの確率で、trueを返す。
    /// </summary>
    /// <param name="percent"></param>
    /// <returns></returns>
    public static bool DetectFromPercent(int percent)
    {
        return DetectFromPercent((float)percent);
    }

    /// <summary>
    /// percentの値に与えられたパーセントの確率で、trueを返す。
    /// percentは小数でも可
    /// </summary>
    /// <param name="percent"></param>
    /// <returns></returns>
    public static bool DetectFromPercent(float percent)
    {
        // 小数の桁数を取得する。
        int digits = 0;
        // The decimal places are read from the text form: 12.5 gives "12.5", so digits is 1,
        // multiplicand 10, the draw range 1000 and hitRange 125.
        if(percent.ToString().IndexOf(".") > 0)
        { // "."は発見出来てれば必ず0以上の数になる
            // .を基準にして分けた際の長さを桁数とする
            digits = percent.ToString().Split('.')[1].Length;
        }

        // その桁数分完全に整数化するために"10を掛ける値"を取得する。
        int multiplicand = (int)Mathf.Pow(10f, digits);

        // 抽選の範囲
        int dertector = 100 * multiplicand;

        // 当たりとする範囲
        int hitRange = (int)(multiplicand * percent);

        // Random.Range with ints excludes the maximum, so 0 to 999 are drawn and 125 of them hit,
        // which is 12.5%; a percent of 0 never hits and 100 always does.
        return Random.Range(0, dertector) < hitRange;
    }

    /// <summary>
    /// ディクショナリー内の値の合計を100=100%とし、配分比で各キーを抽選する
    /// </summary>
    /// <param name="targetDict">対象とするディクショナリー</param>
    /// <typeparam name="T">キーの型</typeparam>
    /// <returns>抽選結果</returns>
    public static T DetermineFromDict<T> (Dictionary<T, int> targetDict)
    {
        Dictionary<T, float> floatDict = new Dictionary<T, float>();
        foreach(var pair in targetDict)
        {
            floatDict.Add(pair.Key, pair.Value);
        }

        return DetermineFromDict(floatDict);
    }

    /// <summary>
    /// ディクショナリー内の値の合計を100=100%とし、配分比で各キーを抽選する
    /// </summary>
    /// <param name="targetDict">対象とするディクショナリー</param>
    /// <typeparam name="T">キーの型</typeparam>
    /// <returns>抽選結果</returns>
    public static T DetermineFromDict<T>(Dictionary<T, float> targetDict)
    {
        // Weights need not sum to 100. With {a:30, b:70} and a draw of 50: after a, 20 remains;
        // after b, -50 is reached, so b is chosen.
        float sum = 0f;
        foreach (var value in targetDict.Values)
        {
            sum += value;
        }
        // 合計値の範囲で抽選する
        float solutionValue = Random.Range(0f, sum);

        foreach (var pair in targetDict)
        {
            solutionValue -= pair.Value;
            if (solutionValue <= 0f)
            {
                return pair.Key;
            }
        }

        // If no key absorbs the draw, this logs an error and returns the first key.
        UnityEngine.Debug.LogError("抽選ができませんでした");
        return new List<T>(targetDict.Keys)[0];
    }
}
