/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters; null is hashed as empty text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace sydania.Utility
{
    /// <summary>
    /// 安全相关方法
    /// </summary>
    public class mySecurity
    {
        /// <summary>
        /// MD5加密（UTF-8），返回32位小写十六进制字符串，用于保存和比较密码
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>32位小写MD5</returns>
        public string md5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    // "x2" keeps leading zeros, e.g. 0x0A becomes "0a", so every digest has
                    // exactly 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
