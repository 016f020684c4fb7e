/*
 * Encrypts text with DES and returns it as uppercase hex, and reverses that. Both methods use the
 * key's ASCII bytes as key and IV, so text can only be decrypted with the same key. The key must
 * give exactly 8 bytes or the assignment throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace braderex.Method
{
    /// <summary>
    /// DES加密解密，密钥与向量均为所给的8位密钥，密文为十六进制大写
    /// </summary>
    public class Encryption
    {
        public static string DesEncrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // ASCII gives one byte per character, so an 8-character key gives the 8 bytes DES
                // needs; the provider's default CBC mode and PKCS7 padding apply.
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                byte[] input = Encoding.UTF8.GetBytes(text);
                using (MemoryStream ms = new MemoryStream())
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                    // Writes the padding block: 5 bytes of UTF-8 become one 8-byte block (16 hex
                    // characters), and exactly 8 bytes become two blocks (32).
                    cs.FlushFinalBlock();
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in ms.ToArray())
                        sb.AppendFormat("{0:X2}", b);
                    return sb.ToString();
                }
            }
        }

        public static string DesDecry(string text, string key)
        {
            text = text.Trim();
            // Each two hex characters make one byte, so "0A1B" gives {0x0A, 0x1B}; an odd trailing
            // character is dropped and a non-hex pair throws FormatException.
            byte[] input = new byte[text.Length / 2];
            for (int i = 0; i < input.Length; i++)
                input[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                using (MemoryStream ms = new MemoryStream())
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                    cs.FlushFinalBlock();
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }
    }
}
