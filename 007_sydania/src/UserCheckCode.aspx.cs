/*
 * Serves a verification-code image. GenerateCheckCode builds a four-character code from
 * cryptographically random numbers and stores it in the CheckCode cookie through duser.
 * CreateCheckCodeImage then draws the code with noise lines and dots and writes the result to the
 * response as a GIF. Generation has to run first because the image is drawn from the string it
 * returns.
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
using System.Drawing;
using sydania.BLL;


public partial class User_UserCheckCode : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CreateCheckCodeImage(GenerateCheckCode());
    }

    #region 生成验证码字符串

    /// <summary>
    /// 生成验证码字符串
    /// </summary>
    /// <returns>验证码字符串</returns>
    private string GenerateCheckCode()
    {
        string checkCode = String.Empty;

        for (int i = 0; i < 4; i++)
        {
            // An even number picks a digit and an odd number picks a letter: 1234 gives '0' + 4 =
            // '4', and 77 gives 'A' + 77 % 26 = 'A' + 25 = 'Z'.
            int number = NextSecureNumber();

            char code;
            if (number % 2 == 0) //偶数则变为数字
                code = (char)('0' + (char)(number % 10));
            else//为奇数则变为大写字母
                code = (char)('A' + (char)(number % 26));
            checkCode += code.ToString();
        }
        // The cookie is written before the image is built, so the stored value is the same string
        // that gets drawn.
        duser.setCookie("CheckCode", checkCode);
        return checkCode;
    }

    /// <summary>
    /// Fills four random bytes, converts them to an int and masks off the sign bit with
    /// int.MaxValue, giving 0 to 2147483647, so the modulo steps never see a negative value.
    /// </summary>
    private static int NextSecureNumber()
    {
        byte[] bytes = new byte[4];
        using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            rng.GetBytes(bytes);
        }
        return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
    }
    #endregion

    #region 创建验证码图片

    /// <summary>
    /// 创建验证码图片
    /// </summary>
    /// <param name="checkCode">验证码字符串</param>
    private void CreateCheckCodeImage(string checkCode)
    {
        // Only an empty or whitespace code returns without writing anything.
        if (checkCode == null || checkCode.Trim() == String.Empty)
            return;

        //创建使用验证码的图片
        System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling(checkCode.Length * 12.5), 22);
        // The width is 12.5 px per character, rounded up, so 4 characters give 50 px; the height
        // is fixed at 22 px.
        Graphics g = Graphics.FromImage(image);

        try
        {
            //生成随机生成器
            Random random = new Random();
            //清空图片背景色
            g.Clear(Color.White);
            //画图片的干扰线
            int i = 0;
            // The non-cryptographic Random only places the noise; the code text itself came from
            // NextSecureNumber.
            int x1, x2, y1, y2;
            for (; i < 25; i++)
            {
                x1 = random.Next(image.Width);
                x2 = random.Next(image.Width);
                y1 = random.Next(image.Height);
                y2 = random.Next(image.Height);
                // Twenty-five silver lines between random points inside the image are drawn before
                // the text, so they sit underneath it.
                g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
            }
            Font font = new System.Drawing.Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));
            //在变化方向上作画刷
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.DarkRed, 1.2f, true);
            // The text is drawn at (2, 2) with a blue-to-dark-red gradient angled at 1.2 degrees.
            g.DrawString(checkCode, font, brush, 2, 2);
            //画图片的前景干扰点
            i = 0;
            int x, y;
            for (; i < 100; i++)
            {
                x = random.Next(image.Width);
                y = random.Next(image.Height);
                // Color.FromArgb(int) uses all 32 bits, and Next never sets the top bit, so each
                // dot gets a random color with an alpha value below 128.
                image.SetPixel(x, y, Color.FromArgb(random.Next()));
            }
            //画图片的边框线
            g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);
            //保存图片数据
            MemoryStream stream = new MemoryStream();
            // The GIF is buffered in memory and sent after any content already written has been
            // cleared.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
            //输出图片流
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            // The Graphics and the Bitmap are disposed even when drawing or saving throws.
            g.Dispose();
            image.Dispose();
        }
    }
    /// <summary>
    /// Although it is declared after the methods, this field is initialized when the page instance
    /// is constructed, before Page_Load runs.
    /// </summary>
    sydaniaUser duser = new sydaniaUser();
    #endregion
}
