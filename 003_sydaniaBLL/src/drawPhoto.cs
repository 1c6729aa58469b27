/*
 * Writes a photo to the current HTTP response as a JPEG, scaled to fit a requested box. getPhoto
 * turns a photo id into a file path through the cache or the IUserUploadFile data layer, and it
 * sends the default image file unchanged when there is no usable path. Otherwise it loads the
 * image and computes a scaled size ww×hh and centring offsets on a white oWidth×oHeight canvas. It
 * then draws the image, optionally adds a text watermark and a light grey frame, and encodes the
 * result through drawImage. Failures while drawing redirect to the default path.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using sydania.IDAL;
using sydania.DALFactory;
namespace sydania.BLL
{
    public class drawPhoto
    {
        /// <summary>
        /// Static, so all instances share one upload-file data-access object.
        /// </summary>
        private static readonly IUserUploadFile dal = DataAccess.CreateUserUploadFile();

    
         public drawPhoto()
         {}
         
         /// <summary>
         /// 显示图片
         /// </summary>
         /// <param name="photoID">图片的id</param>
         /// <param name="oWidth">显示图片大小的宽度</param>
         /// <param name="oHeight">显示图片大小的高度</param>
         /// <param name="border">是否加边框</param>
         /// <param name="water">是否加水印</param>
         public void getPhoto(long photoID, int oWidth, int oHeight, bool border, bool water, bool photoWater, bool lowerOut, string defaultPath)
         {
             string imgPath = "";
             // Path lookup errors and missing paths are handled here by writing the default file.
             // Image-processing errors later are handled by a redirect instead.
             try
             {
                 if (photoID > 0)
                 {
                     // A path from the data layer is cached under "FilePath_" plus the id. A null
                     // result becomes "" and is not cached, so that lookup repeats on every
                     // request.
                     imgPath = (string)sydania.Utility.MyCache.Get("FilePath_" + photoID.ToString());
                     if (imgPath == null)
                     {
                         imgPath = dal.GetFilePath(photoID);
                         if (imgPath == null)
                         {
                             imgPath = "";
                         }
                         else
                         {
                             sydania.Utility.MyCache.Insert("FilePath_" + photoID.ToString(), imgPath, 1, 3);
                         }
                     }
                 }
                 if (photoID <= 0 || imgPath == "")
                 {
                     drawImageFile(defaultPath);
                     return;
                 }
             }
             catch(Exception ex)
             {
                 DataProviders.errorCatchLog.Record(ex.Message + ex.Source + ex.StackTrace, "图片显示错误");
                 drawImageFile(defaultPath);
                 return;
             }

             
             // A path of 10 characters or fewer is treated as having no image, and the default
             // file is sent.
             if (imgPath.Length > 10)
             {
                 bool isCorrupted = false;
                 try
                 {
                     System.Drawing.Image img = System.Drawing.Image.FromFile(HttpContext.Current.Server.MapPath(imgPath));
                     int h = img.Height;
                     int w = img.Width;
                     int hh = 0;
                     int ww = 0;
                     int top = 0;
                     int left = 0;
                     double proportion = 1d;
                     // When both sizes are 0, the original image is re-encoded at full size with
                     // no canvas, watermark or frame.
                     if (oWidth == 0 && oHeight == 0)
                     {
                         hh = w ;
                         ww = w ;
                         this.drawImage(img);
                         img.Dispose();
                         return;
                     }
                     // An image that already fits is drawn at its own size and centred. For
                     // example, 120×80 in a 200×150 box gives left 40 and top 35.
                     if (oWidth >= w && oHeight >= h)
                     {
                         hh = h;
                         ww = w;
                     }
                     else
                         if (oWidth == 0 && oHeight >= h)
                         {
                             hh = h;
                             ww = w;
                             oWidth = ww;

                         }
                         else
                             if (oHeight == 0 && oWidth >= w)
                             {
                                 hh = h;
                                 ww = w;
                                 oHeight = hh;
                             }
                             else
                                 if (w < h)
                                 {
                                     // Width fits here, so the image is scaled to the requested
                                     // height. For example, 300×600 in a 400×300 box gives
                                     // proportion 0.5, ww 150 and hh 300, and the canvas shrinks
                                     // to 150×300.
                                     if (oWidth >= w)
                                     {
                                         if (oHeight == 0)
                                         {
                                             ww = w;
                                             hh = h;
                                             oHeight = hh;

                                         }
                                         else
                                             if (oHeight <= h)
                                             {
                                                 hh = oHeight;
                                                 proportion = (oHeight * 1.0) / (h * 1.0);
                                                 ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 oWidth = ww;

                                             }
                                             else
                                             {
                                                 ww = w;
                                                 proportion = (oWidth * 1.0) / (w * 1.0);
                                                 hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                                 oHeight = hh;

                                             }
                                     }
                                     else
                                     {
                                         // Width is too small here. The image is fitted by height,
                                         // by width, or by height and then narrowed to width. For
                                         // example, 300×600 in 100×400 first gives 200 wide, then
                                         // is clamped to 100×200, with top = 100.
                                         if (oWidth == 0)
                                         {
                                             hh = oHeight;
                                             proportion = (oHeight * 1.0) / (h * 1.0);
                                             ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                             oWidth = ww;
                                         }
                                         else
                                             if (oHeight == 0)
                                             {
                                                 ww = oWidth;
                                                 proportion = (oWidth * 1.0) / (w * 1.0);
                                                 hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                                 oHeight = hh;
                                             }
                                             else
                                             {
                                                 hh = oHeight;
                                                 proportion = (oHeight * 1.0) / (h * 1.0);
                                                 ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 if (ww > oWidth)
                                                 {
                                                     ww = oWidth;
                                                     proportion = (oWidth * 1.0) / (w * 1.0);
                                                     hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                                 }

                                             }
                                     }
                                 }
                                 else
                                 {
                                     // Landscape or square images with enough height come here.
                                     // Fitting by height gives ww at least w, which is wider than
                                     // oWidth, so the clamp to width applies. For example, 800×400
                                     // in 200×500 gives 200×100, with top 200.
                                     if (oHeight >= h)
                                     {
                                         if (oHeight == 0)
                                         {
                                             ww = oWidth;
                                             proportion = (oWidth * 1.0) / (w * 1.0);
                                             hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                         }
                                         else
                                             if (oWidth == 0 && oHeight >= h)
                                             {
                                                 hh = h;
                                                 proportion = (oHeight * 1.0) / (h * 1.0);
                                                 ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 oWidth = ww;
                                             }
                                             else
                                             {
                                                 hh = h;
                                                 proportion = (oHeight * 1.0) / (h * 1.0);
                                                 ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 if (ww > oWidth)
                                                 {
                                                     ww = oWidth;
                                                     proportion = (oWidth * 1.0) / (w * 1.0);
                                                     hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                                 }
                                             }
                                     }
                                     else
                                     {
                                         // Height is too small here. The image is fitted by width,
                                         // by height, or by width and then shortened to height.
                                         // For example, 800×600 in 200×100 first gives hh 150,
                                         // then 133×100, with left 33.
                                         if (oHeight == 0)
                                         {
                                             ww = oWidth;
                                             proportion = (oWidth * 1.0) / (w * 1.0);
                                             hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                             oHeight = hh;
                                         }
                                         else
                                             if (oWidth == 0)
                                             {
                                                 hh = oHeight;
                                                 proportion = (oHeight * 1.0) / (h * 1.0);
                                                 ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 oWidth = ww;
                                             }
                                             else
                                             {
                                                 ww = oWidth;
                                                 proportion = (oWidth * 1.0) / (w * 1.0);
                                                 hh = System.Convert.ToInt32((h * 1.0) * proportion);
                                                 if (hh > oHeight)
                                                 {
                                                     hh = oHeight;
                                                     proportion = (oHeight * 1.0) / (h * 1.0);
                                                     ww = System.Convert.ToInt32((w * 1.0) * proportion);
                                                 }

                                             }
                                     }
                                 }
                     
                     // Integer division centres the image. A frame forces offsets of at least 1,
                     // and without a frame the minimum is 0.
                     left = (oWidth - ww) / 2;
                     top = (oHeight - hh) / 2;
                     if(!border)
                     {
                         if (left < 0) left = 0;
                         if (top < 0) top = 0;
                     }
                     else
                     {
                         if (left < 1) left = 1;
                         if (top < 1) top = 1;
                     }
                     System.Drawing.Image.GetThumbnailImageAbort callb = null;
                    
                         // The canvas uses the requested or computed box, so any padding around
                         // the scaled image stays white.
                         Bitmap map_pitcher = new Bitmap(oWidth,oHeight);

                         System.Drawing.Graphics map_graphics = System.Drawing.Graphics.FromImage(map_pitcher);

                         map_graphics.Clear(Color.White);
                    
                     // With lowerOut, a ww×hh thumbnail is made first. Without a frame, it is
                     // drawn with DrawImageUnscaled.
                     if (!lowerOut) map_graphics.DrawImage(img, left, top,ww,hh);
                     else
                     {
                         System.Drawing.Image srcImg_small = img.GetThumbnailImage(ww, hh, callb, IntPtr.Zero);

                         if (border) map_graphics.DrawImage(srcImg_small, left, top,ww,hh);
                         else map_graphics.DrawImageUnscaled(srcImg_small, left, top,ww,hh);
                         srcImg_small.Dispose();
                     }
                     // The watermark appears only when the canvas is wider than 100 and taller
                     // than 40. It is placed about 7 pixels per character from the right edge and
                     // 20 from the bottom.
                     if(water)
                     {
                         System.Drawing.Font map_font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Italic);

                         System.Drawing.Drawing2D.LinearGradientBrush mybrush = new System.Drawing.Drawing2D.LinearGradientBrush (new Rectangle(0,0,oWidth,oHeight), Color.Blue, Color.DarkRed, 1.2f, true);

                         string water_text = "http://www.foodorder.example";

                         if(oWidth>100&&oHeight>40) map_graphics.DrawString(water_text, map_font, mybrush, oWidth-7*water_text.Length,oHeight-20);
                     }
                     // Draws a one-pixel frame of RGB(233,233,233) along the canvas edge.
                     if(border)
                     map_graphics.DrawRectangle(new Pen(Color.FromArgb(233,233,233)), 0,0, map_pitcher.Width-1,map_pitcher.Height-1);

                     map_graphics.Dispose();
                     this.drawImage(map_pitcher);
                     map_pitcher.Dispose();
                     img.Dispose();
                 }
                 catch
                 {
                     // Any load, resize or draw failure redirects to the default image rather than
                     // writing it.
                     HttpContext.Current.Response.Redirect(defaultPath);
                 }
             }
             else drawImageFile(defaultPath);
         }
        
         /// <summary>
         /// 直接输出图片文件
         /// </summary>
         /// <param name="filePath"></param>
         private void drawImageFile(string filePath)
         {
             // Streams the default file's raw bytes from its mapped path without setting a content
             // type.
             HttpContext.Current.Response.WriteFile(HttpContext.Current.Server.MapPath(filePath));
         }


        /// <summary>
        /// Encodes at JPEG quality 95 into memory. It clears any response content already buffered,
        /// writes the bytes, then disposes the image it was given.
        /// </summary>
        private void drawImage(System.Drawing.Image img)
        {
            MemoryStream ms = new MemoryStream();
            ImageCodecInfo code = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
            EncoderParameter myEncoderParameter;
            EncoderParameters myEncoderParameters = new EncoderParameters(1);
            myEncoderParameter = new EncoderParameter(myEncoder, 95L);
            myEncoderParameters.Param[0] = myEncoderParameter;
            img.Save(ms, code, myEncoderParameters); 
            HttpContext.Current.Response.ClearContent();
            HttpContext.Current.Response.ContentType = "image/Jpeg";
            HttpContext.Current.Response.BinaryWrite(ms.ToArray());
            img.Dispose(); 
        }



        /// <summary>
        /// Searches the installed GDI+ encoders for an exact MIME type match, returning null when
        /// none is found.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
    }


}
