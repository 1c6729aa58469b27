/*
 * Stamps the appSettings "title" text onto an image and overwrites the file, either at the
 * bottom-right corner or rotated along the diagonal through the centre. Draw reads the file into
 * memory and copies it onto a new ARGB bitmap. It then frees the source, draws a dark shadow and
 * lighter text over it, and saves over the original in the source format.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace sydania.Utility
{
    /// <summary>
    /// 给图片加文字水印，水印文字为appSettings的title（网站标题），为空时不加水印。
    /// 图片在原文件上修改。
    /// </summary>
    public class addMark
    {
        /// <summary>
        /// 在图片右下角加文字水印
        /// </summary>
        /// <param name="path">图片物理路径</param>
        public void addWord(string path)
        {
            Draw(path, false);
        }

        /// <summary>
        /// 沿图片对角线在中间加文字水印
        /// </summary>
        /// <param name="path">图片物理路径</param>
        public void addWordD(string path)
        {
            Draw(path, true);
        }

        private void Draw(string path, bool diagonal)
        {
            string text = Global.GetApp("title");
            if (text.Length == 0)
                return;
            Bitmap bitmap;
            ImageFormat format;
            // 先读入内存，以便写回原文件
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image image = Image.FromStream(ms))
            {
                // When RawFormat is MemoryBmp, the format is taken from the file extension through
                // GetFormat instead.
                format = image.RawFormat.Equals(ImageFormat.MemoryBmp) ? MyImage2.GetFormat(path) : image.RawFormat;
                // Drawing onto a new 32-bit ARGB copy avoids Graphics.FromImage, which throws for
                // indexed-pixel images such as GIFs.
                bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
            }
            using (bitmap)
            {
                // Font size is a sixteenth of the shorter side, at least 8 pixels: 800×600 gives
                // 37, and 100×80 gives 5 and so 8.
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, Math.Min(bitmap.Width, bitmap.Height) / 16), FontStyle.Bold, GraphicsUnit.Pixel))
                using (Brush shadow = new SolidBrush(Color.FromArgb(120, 0, 0, 0)))
                using (Brush brush = new SolidBrush(Color.FromArgb(160, 255, 255, 255)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    SizeF size = g.MeasureString(text, font);
                    if (diagonal)
                    {
                        // Rotating by −atan2(height, width) around the centre aligns the text with
                        // the bottom-left to top-right diagonal; for 800×600 that is about −36.87
                        // degrees, and the text is centred on the origin.
                        g.TranslateTransform(bitmap.Width / 2f, bitmap.Height / 2f);
                        g.RotateTransform((float)(-Math.Atan2(bitmap.Height, bitmap.Width) * 180 / Math.PI));
                        g.DrawString(text, font, shadow, -size.Width / 2 + 1, -size.Height / 2 + 1);
                        g.DrawString(text, font, brush, -size.Width / 2, -size.Height / 2);
                    }
                    else
                    {
                        // The text sits 5 pixels in from the bottom-right; text larger than the
                        // image is clamped to start at 0.
                        float x = Math.Max(0, bitmap.Width - size.Width - 5);
                        float y = Math.Max(0, bitmap.Height - size.Height - 5);
                        g.DrawString(text, font, shadow, x + 1, y + 1);
                        g.DrawString(text, font, brush, x, y);
                    }
                }
                bitmap.Save(path, format);
            }
        }
    }
}
