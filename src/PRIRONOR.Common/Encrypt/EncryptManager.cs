/*
 * Encrypts and decrypts data with AES in ECB mode without padding, using a 16-byte key that is cut
 * down or zero-filled from the given key. The string methods encode text with the system default
 * encoding and the key as ASCII. They pass the bytes to the byte-array methods and turn the result
 * into uppercase hex, or read the hex back. Decrypt strips the trailing zero bytes that encryption
 * added to fill the last block.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace PRIRONOR.Common.Encrypt
{
    public class EncryptManager
    {
        #region 加密/解密成16进制字符串

        /// <summary>
        /// 加密成16进制字符串
        /// </summary>
        /// <param name="ToEncrypt">要加密的字符串</param>
        /// <param name="Key">密钥</param>
        /// <returns>加密后的16进制字符串</returns>
        public static String Encrypt(String ToEncrypt,String Key)
        {
            byte[] content = System.Text.Encoding.Default.GetBytes(ToEncrypt);
            byte[] key = System.Text.Encoding.ASCII.GetBytes(Key);

            byte[] encrypt = Encrypt(content, key);

            String hex = "";
            for (int i = 0; i < encrypt.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so the output is twice the cipher
                // length, a multiple of 32 characters for non-empty input.
                hex += encrypt[i].ToString("X2");
            }

            return hex;
        }
        /// <summary>
        /// 解密16进制字符串
        /// </summary>
        /// <param name="ToDecrypt">要解密的字符串</param>
        /// <param name="Key">密钥</param>
        /// <returns>解密后的字符串</returns>
        public static String Decrypt(String ToDecrypt, String Key)
        {
            // Hex from Encrypt is always a multiple of 32 characters (16 bytes per block). Any
            // other length, such as 30, is returned unchanged rather than decrypted.
            if (ToDecrypt.Length % 32 > 0)
            {
                return ToDecrypt;
            }
            List<byte> contentList = new List<byte>();
            // Because the pattern is a capturing group, Split keeps each matched pair and puts
            // empty strings between them, for example "0A1B" gives "", "0A", "", "1B", "". The
            // empty entries are skipped below.
            Regex reg = new Regex(@"([\s\S]{2})");
            string[] strs = reg.Split(ToDecrypt);
            try
            {
                foreach (string item in strs)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        // A pair that is not hex throws here, and the catch returns the input
                        // unchanged.
                        byte value = Convert.ToByte(item, 16);
                        contentList.Add(value);
                    }
                }
            }
            catch (Exception)
            {
                return ToDecrypt; 
            }
            byte[] contentByte = contentList.ToArray();

            byte[] key = System.Text.Encoding.ASCII.GetBytes(Key);

            byte[] result = Decrypt(contentByte, key);

            // Removes the zero bytes added by Encrypt's block fill. Text that really ended in NUL
            // characters loses them too.
            return System.Text.Encoding.Default.GetString(result).TrimEnd('\0');
        }

        #endregion

        #region 加密/解密字节数组

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="ToEncrypt">要加密的字节数组</param>
        /// <param name="Key">密钥</param>
        /// <returns>加密后的字节数组</returns>
        public static byte[] Encrypt(byte[] ToEncrypt, byte[] Key)
        {
            // The new array starts as zeros, so a 10-byte key leaves bytes 10 to 15 zero and a
            // longer key keeps only its first 16 bytes.
            byte[] key16 = new byte[16];

            if (Key.Length > 16)
            {
                Array.Copy(Key, key16, 16);
            }
            else
            {
                Array.Copy(Key, key16, Key.Length);
            }

            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();

            aesProvider.Key = key16;

            aesProvider.Mode = CipherMode.ECB;

            aesProvider.Padding = PaddingMode.None;

            ICryptoTransform iCTrans = aesProvider.CreateEncryptor();

            // Rounds the length up to a whole block, for example 20 bytes gives (20/16+1)*16 = 32.
            // The extra 12 bytes of the new array stay zero.
            long byteLength = (ToEncrypt.Length % 16 == 0) ? ToEncrypt.Length : (ToEncrypt.Length / 16 + 1) * 16;

            byte[] toEnc = new byte[byteLength];

            ToEncrypt.CopyTo(toEnc, 0);

            // With no padding mode, the output is exactly as long as the zero-filled input.
            byte[] conArray = iCTrans.TransformFinalBlock(toEnc, 0, toEnc.Length);

            iCTrans.Dispose();

            aesProvider.Dispose();

            return conArray;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="ToDecrypt">要解密的字节数组</param>
        /// <param name="Key">密钥</param>
        /// <returns>解密后的字节数组</returns>
        public static byte[] Decrypt(byte[] ToDecrypt, byte[] Key)
        {
            byte[] key16 = new byte[16];

            if (Key.Length > 16)
            {
                Array.Copy(Key, key16, 16);
            }
            else
            {
                Array.Copy(Key, key16, Key.Length);
            }

            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();

            aesProvider.Key = key16;

            aesProvider.Mode = CipherMode.ECB;

            aesProvider.Padding = PaddingMode.None;

            ICryptoTransform iCTrans = aesProvider.CreateDecryptor();

            // Data from Encrypt is already a multiple of 16, so this rounding only changes lengths
            // from other sources.
            long byteLength = (ToDecrypt.Length % 16 == 0) ? ToDecrypt.Length : (ToDecrypt.Length / 16 + 1) * 16;

            byte[] toDec = new byte[byteLength];

            ToDecrypt.CopyTo(toDec, 0);

            // The result still holds the fill zeros, which the string Decrypt trims.
            byte[] conArray = iCTrans.TransformFinalBlock(toDec, 0, toDec.Length);

            iCTrans.Dispose();

            aesProvider.Dispose();

            return conArray;
        }

        #endregion
    }
}
