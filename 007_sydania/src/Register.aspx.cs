/*
 * After a login check, takes a licence number and checks it with PermissionsSettings.isPress. If
 * it passes, the number is written to App_Data/license and the user is sent to the Info page. An
 * empty or rejected number only sets the error label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MelriRixDecrypt.LicenceHelper;
using sydania.BLL;

public partial class Rest_System_Register : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txtLicense.Text == "")
        {
            this.lblicense.Text = "请输入许可证号！";
            return;
        }
        else
        {
            if (!PermissionsSettings.isPress(this.txtLicense.Text))
            {
                this.lblicense.Text = "许可证号错误！";
                return;
            }
            validatefile();
            // Redirects only after the licence file has been written.
            Response.Redirect("~/Rest/System/Info.aspx");
        }
    }

    /// <summary>
    /// 更新File文件
    /// </summary>
    private void validatefile()
    {
        string path = HttpContext.Current.Server.MapPath("~/App_Data/license");
        System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate);
        // OpenOrCreate keeps existing bytes, so the file is truncated first. Otherwise a shorter
        // licence would leave the tail of the old one.
        fs.SetLength(0);//将文件大小设置为0
        // GetBytes emits no byte order mark. The true flag only affects GetPreamble.
        byte[] data = new System.Text.UTF8Encoding(true).GetBytes(this.txtLicense.Text);
        fs.Write(data, 0, data.Length);
        fs.Close();
    }
}
