/*
 * Produces a random 32-bit identifier from a cryptographic generator.
 */
using System.Security.Cryptography;
using UnityEngine;
using System;

/// <summary>
/// ファイルを作った時に名前を付けるためのIDを作ります。
/// </summary>
public class IDFactory : MonoBehaviour
{
    /// <summary>
    /// IDを作る
    /// </summary>
    /// <returns></returns>
    public uint CreateID()
    {
        // With every byte nonzero, the result is never 0; each byte spans 1 to 255.
        var buffer = new byte[sizeof(uint)];
        var rng = new RNGCryptoServiceProvider();

        // byteが0でないバイト配列を生成する。
        rng.GetNonZeroBytes(buffer);
        rng.Dispose();

        // byte配列をuintに変換する。
        return BitConverter.ToUInt32(buffer, 0);
    }
}
