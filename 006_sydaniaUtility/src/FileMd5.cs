/*
 * Streams the file through MD5.ComputeHash and formats the 16-byte digest as 32 lowercase hex
 * characters, two per byte, so a byte of 10 becomes "0a". The file is opened read-only, and other
 * readers may keep it open.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 文件MD5
/// </summary>
public static class FileMd5
{
    /// <summary>
    /// 计算文件内容的MD5，返回32位小写十六进制字符串
    /// </summary>
    /// <param name="fileName">文件物理路径</param>
    /// <returns>MD5</returns>
    public static string MD5File(string fileName)
    {
        using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(fs);
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
