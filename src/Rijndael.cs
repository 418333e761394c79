using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// 暗号化・復号化を行うクラス
/// </summary>
public class Rijndael : MonoBehaviour
{
	/// <summary>
	/// 秘密鍵作成用
	/// </summary>
	private RijndaelManaged myRijndael;

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		// RijndaelManagedオブジェクトを作成 
		myRijndael = new RijndaelManaged();

		// PaddingModeの指定
		myRijndael.Padding = PaddingMode.Zeros;

		// CipherModeの指定
		myRijndael.Mode = CipherMode.CBC;
		// 鍵のサイズの指定
		myRijndael.KeySize = 256;
		// ブロックのサイズの指定
		myRijndael.BlockSize = 256;
	}

	/// <summary>
	/// 暗号化処理
	/// </summary>
	/// <param name="sKey">暗号化キー</param>
	/// <param name="sIv">暗号化IV</param>
	/// <param name="text">暗号化対象文字列</param>
	/// <returns>暗号化された文字列</returns>
	public string Encrypt(string sKey, string sIv, string text)
	{
		string sRtn = text;
		Byte[] keyByte = new byte[] { };
		Byte[] ivByte = new byte[] { };

		keyByte = System.Text.Encoding.UTF8.GetBytes(sKey);
		ivByte = System.Text.Encoding.UTF8.GetBytes(sIv);

		ICryptoTransform encryptor = myRijndael.CreateEncryptor(keyByte, ivByte);

		MemoryStream msEncrypt = new MemoryStream();
		CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
		Byte[] targetBytes = System.Text.Encoding.UTF8.GetBytes(sRtn);

		csEncrypt.Write(targetBytes, 0, targetBytes.Length);

		// Without FlushFinalBlock the last partial block is never written. For example, 10 bytes
		// of text become one 32-byte block, which is 44 Base64 characters.
		csEncrypt.FlushFinalBlock();

		byte[] resultBytes = msEncrypt.ToArray();
		csEncrypt.Dispose();
		encryptor.Dispose();

		return System.Convert.ToBase64String(resultBytes);
	}

	/// <summary>
	/// 復号化処理
	/// </summary>
	/// <param name="sKey">暗号化キー</param>
	/// <param name="sIv">暗号化IV</param>
	/// <param name="text">復号化対象文字列</param>
	/// <returns>復号化された文字列</returns>
	public string Decrypt(string sKey, string sIv, string text)
	{
		string sRtn = text;
		Byte[] keyByte = new byte[] { };
		Byte[] ivByte = new byte[] { };

		keyByte = System.Text.Encoding.UTF8.GetBytes(sKey);
		ivByte = System.Text.Encoding.UTF8.GetBytes(sIv);

		ICryptoTransform decryptor = myRijndael.CreateDecryptor(keyByte, ivByte);

		byte[] toEncryptArray = System.Convert.FromBase64String(sRtn);
		// The ciphertext is at least as long as the plaintext, so this buffer is large enough.
		byte[] resultArray = new byte[toEncryptArray.Length];
		MemoryStream msDecrypt = new MemoryStream(toEncryptArray);

		CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
		// Decryption must use the same key, IV, mode and padding as Encrypt.
		csDecrypt.Read(resultArray, 0, resultArray.Length);
		csDecrypt.Dispose();
		decryptor.Dispose();

		// Zero padding fills the last block with NULs; they are not part of the saved text.
		return System.Text.Encoding.UTF8.GetString(resultArray).TrimEnd('\0');
	}
}
