/*
 * Writes a proportionally shrunk copy of an image file. The scale fits the picture inside the
 * given width and height and never enlarges it. The copy is drawn on white and saved in the format
 * GetFormat picks from the thumbnail's extension; addMark uses GetFormat too. Failures come back
 * as false with the exception message instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace sydania.Utility
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public static class MyImage2
    {
        /// <summary>
        /// 生成缩略图：按比例缩放到指定宽高之内（宽或高为0时只按另一边缩放），不放大
        /// </summary>
        /// <param name="originalImagePath">原图物理路径</param>
        /// <param name="thumbnailPath">缩略图物理路径，按扩展名决定格式</param>
        /// <param name="width">最大宽度</param>
        /// <param name="height">最大高度</param>
        /// <param name="message">失败时的错误信息</param>
        /// <returns>是否成功</returns>
        public static bool MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, out string message)
        {
            message = "";
            // 调用方按Windows拼接路径（“\”），图形库直接使用路径，先换成本机的目录分隔符
            originalImagePath = originalImagePath.Replace('\\', Path.DirectorySeparatorChar);
            thumbnailPath = thumbnailPath.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                using (Image original = Image.FromFile(originalImagePath))
                {
                    // Example: 800×600 into 200×200 gives min(0.25, 0.333) = 0.25 and a 200×150
                    // result. With both limits 0 the scale stays 1, and the copy keeps the
                    // original size.
                    double scale = 1;
                    if (width > 0 && height > 0)
                        scale = Math.Min((double)width / original.Width, (double)height / original.Height);
                    else if (width > 0)
                        scale = (double)width / original.Width;
                    else if (height > 0)
                        scale = (double)height / original.Height;
                    if (scale > 1)
                        scale = 1;
                    // Each side is kept at least 1 because a zero-size Bitmap throws. 1000×10
                    // scaled to width 50 gives a height of 0.5, which Math.Round rounds to even,
                    // 0, and so it becomes 1.
                    int w = Math.Max(1, (int)Math.Round(original.Width * scale));
                    int h = Math.Max(1, (int)Math.Round(original.Height * scale));

                    using (Bitmap bitmap = new Bitmap(w, h))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            // White fills the canvas first, so transparent areas of the source
                            // come out white, also in formats without transparency.
                            g.Clear(Color.White);
                            g.DrawImage(original, new Rectangle(0, 0, w, h), new Rectangle(0, 0, original.Width, original.Height), GraphicsUnit.Pixel);
                        }
                        bitmap.Save(thumbnailPath, GetFormat(thumbnailPath));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 按文件扩展名取得图片格式，默认为Jpeg
        /// </summary>
        internal static ImageFormat GetFormat(string path)
        {
            // Case is ignored; .jpg, .jpeg, any other extension and no extension all fall to Jpeg.
            switch (Path.GetExtension(path).ToLower())
            {
                case ".gif": return ImageFormat.Gif;
                case ".png": return ImageFormat.Png;
                case ".bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Jpeg;
            }
        }
    }
}
