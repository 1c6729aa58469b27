/*
 * Serves a captcha image. Each request makes a new four-letter code and hands it to
 * CheckCode.SetCheckCode so it can be checked later. The code is then drawn as a noisy GIF and
 * written straight into the response. Because the code is stored before the image is drawn, the
 * stored value and the picture come from the same string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using sydania.Utility;

public class checkCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //生成随机验证码
        string randomcode = this.GenerateCheckCode();
        //生成验证码图片
        this.CreateCheckCodeImage(randomcode);
    }

    //生成随机验证码
    private string GenerateCheckCode()
    {
        string checkCode = String.Empty;

        System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider();
        byte[] bytes = new byte[4];

        for (int i = 0; i < 4; i++)
        {
            random.GetBytes(bytes);
            // Clearing the sign bit keeps the value non-negative so the modulo lands in 0 to 25;
            // for example, 27 gives 1 and the letter B.
            int number = BitConverter.ToInt32(bytes, 0) & int.MaxValue;
            char code = (char)('A' + (char)(number % 26));

            checkCode += code.ToString();
        }
        CheckCode.SetCheckCode(checkCode);
        return checkCode;
    }

    //绘制验证码图片
    private void CreateCheckCodeImage(string checkCode)
    {
        // Returns without writing anything when the code is blank; GenerateCheckCode supplies four
        // letters here.
        if (checkCode == null || checkCode.Trim() == String.Empty)
            return;

        //图片宽为14.5个象素*验证码字符总数，长为22象素，背景为白色
        System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling((checkCode.Length * 14.5)), 22);
        // 创建图形
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);

        // For four letters the bitmap is ceil(4 × 14.5) = 58 by 22 pixels. The finally block
        // disposes the graphics and the bitmap even if drawing or saving throws.
        try
        {
            //生成随机生成器
            Random random = new Random();

            //清空图片背景色
            g.Clear(System.Drawing.Color.White);

            //画图片的背景噪音线
            for (int i = 0; i < 25; i++)
            {
                int x1 = random.Next(image.Width);
                int x2 = random.Next(image.Width);
                int y1 = random.Next(image.Height);
                int y2 = random.Next(image.Height);

                g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Silver), x1, y1, x2, y2);
            }

            // The text is drawn bold italic at offset 2,2 with a blue to dark red gradient that
            // spans the whole image, on top of the silver lines and under the dots drawn next.
            System.Drawing.Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Color.Blue, System.Drawing.Color.DarkRed, 1.2f, true);
            g.DrawString(checkCode, font, brush, 2, 2);

            //画图片的前景噪音点
            for (int i = 0; i < 100; i++)
            {
                int x = random.Next(image.Width);
                int y = random.Next(image.Height);

                // random.Next() returns 0 to int.MaxValue, so the packed alpha byte is at most 127
                // and the dots range from fully transparent to about half opaque.
                image.SetPixel(x, y, System.Drawing.Color.FromArgb(random.Next()));
            }

            //画图片的边框线
            g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

            //保存图片数据
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // The GIF is encoded in memory first, so the response is cleared and written only
            // after encoding succeeds.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);

            //输出图片流
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            g.Dispose();
            image.Dispose();
        }
    }
}
