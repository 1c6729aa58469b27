using System;

namespace sydania.Utility
{
    /// <summary>
    /// 压缩并转换成Base64
    /// </summary>
    public static class ICZipPress
    {
        /// <summary>
        /// 字符串GZip压缩后转换成Base64字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>Base64字符串</returns>
        public static string CompressBase64(string str)
        {
            return sydania.Compress.Compress.ToBase64String(sydania.Compress.Compress.CompressString(str));
        }
    }
}
