/*
 * Encrypts text to uppercase hex and back with DES, with the same fixed key and IV on both sides
 * so that DesDecrypt reverses DesEncrypt: UTF-8 bytes, one TransformFinalBlock, then one hex pair
 * per byte.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace sydania.Utility
{
    /// <summary>
    /// DES加密解密（会员Cookie等使用）。
    /// 字符串按UTF-8加密，密文以大写十六进制表示，可直接存入Cookie。
    /// </summary>
    public class myDESEncryptor
    {
        /// <summary>
        /// Key and IV must each be 8 bytes for DES and are shared by both methods.
        /// </summary>
        private static readonly byte[] _key = Encoding.ASCII.GetBytes("Sd7#kQ2w");
        private static readonly byte[] _iv = Encoding.ASCII.GetBytes("m4X!p9Ve");

        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="str">明文</param>
        /// <returns>十六进制密文</returns>
        public string DesEncrypt(string str)
        {
            // Null is treated as empty text; with the default padding even empty input gives one
            // 8-byte block, so 16 hex characters.
            byte[] data = Encoding.UTF8.GetBytes(str ?? "");
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = des.CreateEncryptor(_key, _iv))
            {
                byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
                StringBuilder sb = new StringBuilder(result.Length * 2);
                foreach (byte b in result)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES解密，密文无效时抛出异常
        /// </summary>
        /// <param name="str">十六进制密文</param>
        /// <returns>明文</returns>
        public string DesDecrypt(string str)
        {
            if (str == null || str.Length % 2 != 0)
                throw new FormatException("密文格式不正确");
            byte[] data = new byte[str.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                // Each character pair becomes one byte, e.g. "3F" gives 0x3F; a non-hex pair
                // throws FormatException.
                data[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform transform = des.CreateDecryptor(_key, _iv))
            {
                // A ciphertext whose length is not a multiple of 8 bytes fails inside
                // TransformFinalBlock.
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
