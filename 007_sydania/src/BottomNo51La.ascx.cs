using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;

public partial class Controls_BottomNo51la : System.Web.UI.UserControl
{
    public string bottomStr = "";
    /// <summary>
    /// Resolved when the control is constructed, so HttpContext.Current must already exist at that
    /// point.
    /// </summary>
    public string filepath = HttpContext.Current.Server.MapPath("~/App_Data/Records.txt");//数据库所保存的文件位置

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_BottomNo51la));
        bottomStr = "<p align='center'>Copyright © 2009-2012 <a href='http://www.takeout-system.example' target='_blank'>www.takeout-system.example</a>. All rights reserved. Powered by <a href='http://www.takeout-vendor.example' target='_blank'>www.takeout-vendor.example</a></p><p align='center'>本系统采用<a href='http://www.takeout-system.example' target='_blank'>示例订餐系统</a>，技术支持：<a href='http://www.takeout-vendor.example' target='_blank'>示例技术支持</a></p>";
    }

    protected string getRecord()
    {
        if (!System.IO.File.Exists(filepath))
        {
            // Create returns an open stream; closing it at once releases the new empty file so
            // later reads can open it.
            System.IO.File.Create(filepath).Close();
            return "";
        }
        else
        {
            System.IO.StreamReader srhandle = System.IO.File.OpenText(filepath);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string temp;
            while ((temp = srhandle.ReadLine()) != null)
            {
                // ReadLine strips line breaks and Append adds none, so lines are joined directly:
                // a file holding "ab" and "cd" yields "abcd".
                builder.Append(temp);
            }
            srhandle.Close();
            return builder.ToString();
        }
    }
}
