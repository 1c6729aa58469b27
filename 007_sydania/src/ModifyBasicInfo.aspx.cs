/*
 * Code-behind for a member's profile page with three panels: basic info, a second panel, and
 * head-photo upload. Page_Load registers AjaxPro, checks login, fills the controls from the stored
 * profile and shows the panel selected by ModelType. SaveForm is called over AJAX and writes basic
 * info through User.ModifyBasicInfo. The upload postback stores one file in three square sizes and
 * records the three returned ids. Every panel switch goes through ChangNavBG, which copies
 * ModelType into hidType for the client.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class User_ModifyBasicInfo : System.Web.UI.Page
{
    sydaniaUser _user = new sydaniaUser();
    User user = new User();
    /// <summary>
    /// Selects the visible panel for ChangNavBG: 1 is basic info (divInfo1), 2 is divInfo2, 3 is
    /// the photo upload panel (divInfo3); it starts at 1 on every request.
    /// </summary>
    public int ModelType = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_ModifyBasicInfo));
        _user.checkLogin();
        // Runs on every request, postbacks included, so the controls are refilled from the stored
        // profile before any click handler runs.
        infobind();
        ChangNavBG();//默认基本信息
    }
    /// <summary>
    /// 加载个人信息
    /// </summary>
    public void infobind()
    {
        UserInfo userInfo = user.GetUserInfo(_user.getUserID().ToString());
        //基本信息
        lblName.Text = userInfo.NickName;
        
        // Sex is stored as a numeric string; "0" checks rdoSex0, and any other number checks
        // rdoSex1.
        if (int.Parse(userInfo.Sex) == 0)
        {
            rdoSex0.Checked = true;
            rdoSex1.Checked = false;
        }
        else
        {
            rdoSex0.Checked = false;
            rdoSex1.Checked = true;
        }
        tbUserName.Text = userInfo.UserDetail.TrueName;
        tbTel.Text = userInfo.UserDetail.Mobile;
        tbPhone.Text = userInfo.UserDetail.Phone;
        tbMSN.Text = userInfo.UserDetail.Msn;
        tbQQ.Text = userInfo.UserDetail.Qq;
        lblEmail.Text = userInfo.Email;

    }

    //保存用户基本信息
    [AjaxPro.AjaxMethod]
    public string SaveForm(int sex, string TrueName, string Mobile, string Phone, string MSN, string QQ)
    {
        // Builds a fresh UserInfo instead of loading the stored one. Nickname and email come from
        // the logged-in user object, province and city are fixed to "0", the birthday is the
        // current time, the note is empty and the privacy class is 0.
        UserInfo info = new UserInfo();
        info.UserId = _user.getUserID().ToString();
        info.NickName = _user.getUserNickName();
        info.Email = _user.getUserEmail();
        info.Sex = sex.ToString();
        info.UserDetail.TrueName = TrueName;
        info.UserDetail.Mobile = Mobile;
        info.UserDetail.Phone = Phone;
        info.UserDetail.Msn = MSN;
        info.UserDetail.Qq = QQ;
        info.ProvinceID = "0";
        info.CityID = "0";
        info.UserDetail.BirthDay = DateTime.Now.ToString();
        info.UserDetail.Note = "";
        info.UserDetail.PrivacyClass = 0;

        int result = user.ModifyBasicInfo(info);
        // Returns "0" only when ModifyBasicInfo reports 1.
        if (result == 1)
            return "0";//正确
        else
            return "更新失败!";

    }


    [AjaxPro.AjaxMethod]
    public string GetCurrentHeadPhotoId()
    {
        // Returns the string form of whatever GetHeadPhotoIDArr yields for the current user.
        return user.GetHeadPhotoIDArr(_user.getUserID()).ToString();
    }
    
    //上传用户头像，上传3种尺寸的图片
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        sydania.BLL.UserUploadFile upload = new sydania.BLL.UserUploadFile();
        sydania.Model.UserUploadFileInfo info = new sydania.Model.UserUploadFileInfo();

        string uploadExte = ConfigurationManager.AppSettings["uploadImageFileExt"];
        
        // Set before validation so the upload panel stays visible whichever branch follows.
        ModelType =3;
        ChangNavBG();

        // Checks run in order: a file is present, its extension is in the configured
        // uploadImageFileExt list, and its size is at most 100 * 1024 = 102400 bytes.
        if (!InputFile1.HasFile)
        {
            outuptError("请选择上传的文件！");
            return;
        }
        else if (!upload.CheckFileExt(InputFile1.FileName, uploadExte))
        {
            outuptError("请选择正确的图片格式文件！");
            return;
        }
        else if (InputFile1.ContentLength > 100 * 1024)
        {
            outuptError("上传文件请不要超过100KB！");
        }
        else
        {
            upload.UploadPath = ConfigurationManager.AppSettings["UserHeadPhotoPath"];
            info.UploadFile = InputFile1;
            info.UserId = _user.getUserID().ToString();
            List<UploadImage> uploadImageInfo = new List<UploadImage>();
            //需要上传的图片尺寸列表
            
            UploadImage uploadImage1 = new UploadImage();
            // Three square sizes are requested, 100x100, 40x40 and 20x20, in that order.
            uploadImage1.Width = 100;
            uploadImage1.Height = uploadImage1.Width;
            UploadImage uploadImage2 = new UploadImage();
            uploadImage2.Width = 40;
            uploadImage2.Height = uploadImage2.Width;
            UploadImage uploadImage3 = new UploadImage();
            uploadImage3.Width = 20;
            uploadImage3.Height = uploadImage3.Width;

            uploadImageInfo.Add(uploadImage1);
            uploadImageInfo.Add(uploadImage2);
            uploadImageInfo.Add(uploadImage3);

            // Upload returns a comma-separated string. With at least three parts, the first three
            // are parsed as ids for SetHeadPhoto, SetHeadPhoto2 and SetHeadPhoto3 in order, so
            // "12,13,14" gives 12, 13 and 14. && stops at the first call that returns false.
            String result = upload.Upload(info, uploadImageInfo);
            String[] results = result.Split(',');
            if (results.Length >= 3)
            {
                if (user.SetHeadPhoto(_user.getUserID(), int.Parse(results[0].ToString())) &&
                    user.SetHeadPhoto2(_user.getUserID(), int.Parse(results[1].ToString())) &&
                    user.SetHeadPhoto3(_user.getUserID(), int.Parse(results[2].ToString())))
                {
                    // On success the whole Upload result is passed to the client-side
                    // getCurrentPhoto after the window loads.
                    this.Page.RegisterStartupScript("", "<script type='text/javascript'>window.onload = function(){alert('上传成功！');getCurrentPhoto('" + result + "');}</script>");
                }
                else
                {
                    outuptError("上传失败，请重试！");
                }
            }
            // Runs for every Upload result, so the returned text itself is also shown as an alert.
            outuptError(result);
            return;
        }
    }
    private void outuptError(string Msg)
    {
        // Registers a startup script that alerts Msg when the page loads.
        this.Page.RegisterStartupScript("", "<script type='text/javascript'>alert('" + Msg + "')</script>");
    }
    /// <summary>
    /// lbt2, lbt3 and lbt4 switch to panels 1, 2 and 3.
    /// </summary>
    protected void lbt2_Click(object sender, EventArgs e)
    {
        ModelType = 1;
        ChangNavBG();
    }
    protected void lbt3_Click(object sender, EventArgs e)
    {
        ModelType = 2;
        ChangNavBG();
    }
    protected void lbt4_Click(object sender, EventArgs e)
    {
        ModelType = 3;
        ChangNavBG();
    }
    protected void Button1_OnClick(object sender, EventArgs e)
    {
        // Rebinds the controls from stored data, then shows panel 2.
        infobind();
        ModelType = 2;
        ChangNavBG();
    }
    private void ChangNavBG()
    {
        // hidType carries the current panel to the client. Each branch gives one link the "dq"
        // class, clears the other two and shows only the matching div. A value outside 1–3 changes
        // only hidType.
        hidType.Value = ModelType.ToString();
        if (ModelType == 1)
        {
            lbt2.Attributes.Add("class", "dq");
            lbt3.Attributes.Add("class", "");
            lbt4.Attributes.Add("class", "");
            divInfo1.Attributes.Add("style", "display:''");
            divInfo2.Attributes.Add("style", "display:none");
            divInfo3.Attributes.Add("style", "display:none");
        }
        else if (ModelType == 2)
        {
            lbt3.Attributes.Add("class", "dq");
            lbt2.Attributes.Add("class", "");
            lbt4.Attributes.Add("class", "");
            divInfo1.Attributes.Add("style", "display:none");
            divInfo2.Attributes.Add("style", "display:''");
            divInfo3.Attributes.Add("style", "display:none");
        }
        else if (ModelType == 3)
        {
            lbt4.Attributes.Add("class", "dq");
            lbt2.Attributes.Add("class", "");
            lbt3.Attributes.Add("class", "");
            divInfo1.Attributes.Add("style", "display:none");
            divInfo2.Attributes.Add("style", "display:none");
            divInfo3.Attributes.Add("style", "display:''");
        }
    }
}
