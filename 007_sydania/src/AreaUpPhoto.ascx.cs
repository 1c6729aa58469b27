/*
 * Lets an administrator view and replace the photo of one standard area whose id comes from the
 * query string. On first load, the area's region name, name and current photo are read through
 * _Area. On the add-photo click, UploadImage checks and stores the posted file, and its result
 * decides whether SetAreaPhoto is called. Results reach the browser as startup alert scripts, and
 * a success also refreshes the opener's building list and closes the window.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;
public partial class adminweb_Building_AreaUpPhoto : System.Web.UI.UserControl
{
    private Address _Area = new Address();
    private sydania.BLL.admin.AdminUser au = new sydania.BLL.admin.AdminUser(); //定义BLL代理类

    //web.config中的项
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// Filled only on the first, non-postback load; on a postback the new control instance leaves
    /// them null.
    /// </summary>
    public string AreaName;
    public string RegionName;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {

            // The id query value must be present and numeric; an id of 0 or less skips the lookup
            // and leaves the image and names unset.
            int id = int.Parse(Request.QueryString["id"].ToString());
            if (id>0)
            {
                StandardAreaInfo standardInfo = _Area.GetStandardAreaInfo(id);
                this.RegionName = standardInfo.RegionName;
                this.AreaName = standardInfo.Name;
                this.Image1.ImageUrl = "/getImage_" + standardInfo.PhotoId.ToString() + "_120_120_0_0_4.aspx";
            }

        }
    }
    /// <summary>
    /// 添加图片
    /// </summary>
    protected void AddPhoto_Click(object sender, EventArgs e)
    {

        string result = UploadImage();
        int resultImageID = System.Convert.ToInt32(result);
        int id = int.Parse(Request.QueryString["id"].ToString());
        // UploadImage returns "-1" when no file was posted, "0" when a check rejected the file or
        // an exception was caught, and otherwise the new image id, which is then stored as the
        // area photo.
        if (result=="0")
        {
            ShowMessage("上传图片失败！");
            return;
        }
        else if (result=="-1")
        {
            ShowMessage("请选择您要上传的图片！");
            return;
        }
        else
        {
            //调用BLL方法修改表
            int flg= _Area.SetAreaPhoto(id, resultImageID);
            if (flg==1)
            {
                ShowMessage2("添加图片成功");
                return;
            }
            else
            {
                ShowMessage("失败！");
                return;
            }
        }
    }
    /// <summary>
    /// Both helpers register under the same type and key, so only the first alert registered in a
    /// request is emitted; when UploadImage has already shown a format or size message, the later
    /// generic failure alert is dropped.
    /// </summary>
    private void ShowMessage(string mess)
    {
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "')</script>");
    }
    private void ShowMessage2(string mes)
    {
        // Besides the alert, this calls getBuildingList on the opener window and closes this one,
        // so the page must have been opened as a popup by a page that defines that function.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mes + "');window.opener.getBuildingList();window.close();</script>");
    }
    private string UploadImage()
    {
        string resultid = "0";
        if (!ClassPhoto.HasFile)
        {
            resultid = "-1";
        }
        else
        {
            try
            {
                UserUploadFile userUpload = new UserUploadFile();
                UserUploadFileInfo _UserUploadFileInfo = new UserUploadFileInfo();
                string extArray = ConfigurationManager.AppSettings["uploadImageFileExt"];

                if (!userUpload.CheckFileExt(this.ClassPhoto.FileName, extArray))
                {                  
                    ShowMessage("请选择格式为.jpg或者.png或者.gif文件");
                    return "0";
                }

                // 1048576 bytes is 1 MB (1024 × 1024); a file of exactly that size is still
                // accepted.
                if (this.ClassPhoto.ContentLength >1048576)
                {
                    ShowMessage("上传图片请不要超过1M");
                    return "0";
                }                

                userUpload.UploadPath = ConfigurationManager.AppSettings["CertificatePath"];
                _UserUploadFileInfo.UploadFile = ClassPhoto;
                _UserUploadFileInfo.UserId = "0";
                resultid = userUpload.Upload(_UserUploadFileInfo);
                this.Image1.ImageUrl = "~/getImage_" + resultid + "_100_100_0_0_0.shtml";
            }

            catch (Exception ex)
            {
                Global.AlertMessage(ex.Message.ToString());
            }
        }
        return resultid;
    }
}
