/*
 * Turns strings into GZip-compressed UTF-8 bytes and back, with Base64 helpers for carrying those
 * bytes as text. A round trip is ToBase64String(CompressString(s)), then
 * DecompressString(FromBase64String(text)) to get s back; a null or empty string on the return
 * path yields "". The public methods delegate the stream work to the internal GZipCompress and
 * GZipDecompress.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace sydania.Compress
{
    /// <summary>
    /// 字符串压缩（GZip，UTF-8）与Base64转换
    /// </summary>
    public static class Compress
    {
        /// <summary>
        /// 压缩字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>压缩后的字节</returns>
        public static byte[] CompressString(string str)
        {
            // null is treated as "", so callers need no null check of their own.
            return GZipCompress(Encoding.UTF8.GetBytes(str ?? ""));
        }

        /// <summary>
        /// 解压缩成字符串；空数据得到空字符串
        /// </summary>
        /// <param name="data">压缩后的字节</param>
        /// <returns>字符串</returns>
        public static string DecompressString(byte[] data)
        {
            return Encoding.UTF8.GetString(GZipDecompress(data));
        }

        /// <summary>
        /// 字节转换成Base64字符串
        /// </summary>
        public static string ToBase64String(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Base64字符串转换成字节；null或空字符串得到空数组
        /// </summary>
        public static byte[] FromBase64String(string str)
        {
            if (string.IsNullOrEmpty(str))
                return new byte[0];
            // Text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            return Convert.FromBase64String(str);
        }

        internal static byte[] GZipCompress(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                // Runs after the inner using has disposed the GZip stream, which writes the last
                // compressed block and the footer; reading ms inside that block would give
                // truncated output, and ToArray still works on the MemoryStream that disposal
                // closed.
                return ms.ToArray();
            }
        }

        internal static byte[] GZipDecompress(byte[] data)
        {
            if (data == null || data.Length == 0)
                return new byte[0];
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream ms = new MemoryStream())
            {
                zip.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
