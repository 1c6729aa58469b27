/*
 * Lets a logged-in user add a gift with a photo. On first load the category dropdown is filled
 * from GiftClass. On submit the category and the uploaded image are checked, the image is uploaded
 * to the configured gift photo path, and then the name and numeric fields are validated. Finally a
 * GiftInfo is built and passed with a SystemLog entry to GiftInfoAdd. Every result goes back to
 * the browser as a startup script, and both message helpers register it under the same type and
 * key.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Brettle.Web.NeatUpload;
using AjaxPro;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using sydania.BLL.admin;
using sydania.Web.App_Code;

public partial class Rest_Gift_AddGift : System.Web.UI.Page
{
    
    #region 初始化
    AdminIntegral Ai = new AdminIntegral();
    AdminUser au = new AdminUser();
    sydaniaUser du = new sydaniaUser();
    SystemLog sl = new SystemLog();
    #endregion

    #region 提示消息
    /// <summary>
    /// 提示消息
    /// </summary>
    private void ShowMessage(string mess)
    {
        // A full-width "！" is appended to mess. The script is registered under type Page and key
        // "Startup", the same pair ShowMessage1 uses, so ASP.NET keeps only the first script
        // registered under that pair in a request.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    #endregion
    #region 二次提示
    private void ShowMessage1(string mess)
    {
        // Backslashes are escaped first so that the backslashes added for quotes are not doubled
        // afterwards; "<" becomes \x3c. For example, it's becomes it\'s inside the single-quoted
        // JavaScript string.
        mess = mess.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\x3c");
        // Cancel sends the browser to GiftList.aspx, while OK empties every text input and the
        // FCKNote field so another gift can be entered on the same page.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>javascript:if(!confirm('" + mess + "！')){window.location='GiftList.aspx';}else{$('input[type=text]').each(function(){$(this).val('');$('input[name=ctl00$ContentPlaceHolder1$FCKNote]').val('');})}</script>");
    }
    #endregion
    #region 重载
    /// <summary>
    /// The login check runs on every request, but the category list is built only on first load, so
    /// on postback the items and the user's selection come back from view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        Utility.RegisterTypeForAjax(typeof(Common));

        if (!IsPostBack)
            getClass();
    }
    #endregion
    #region 获取类别

    /// <summary>
    /// 获取类别
    /// </summary>
    private void getClass()
    {
        GiftClass gc = new GiftClass();
        // A null table leaves the dropdown empty, and submit then stops at the category check.
        DataTable reslut = gc.GetClass(0);
        if (reslut != null)
        {
            for (int i = 0; i < reslut.Rows.Count; i++)
            {
                // The id column becomes the item value, which is later parsed with int.Parse into
                // info.ClassID.
                ListItem li = new ListItem(reslut.Rows[i]["ClassName"].ToString(), reslut.Rows[i]["id"].ToString());
                giftclass.Items.Add(li);
            }
        }
    }
    #endregion

    #region 提交

    /// <summary>
    /// 提交
    /// </summary>
    protected void SubmitBT_Click(object sender, EventArgs e)
    {
        UserUploadFile objUserFile = new UserUploadFile();
        UserUploadFileInfo objFile = new UserUploadFileInfo();
        string FileExt = System.Configuration.ConfigurationManager.AppSettings["uploadImageFileExt"];


        // The checks run in order and only the first failure is shown. The size limit is 1024*1024
        // = 1,048,576 bytes, so a file of exactly that size is accepted.
        if (giftclass.SelectedIndex == -1)
            ShowMessage("请选择礼品类别");
        else if (!this.InputFile1.HasFile)
            ShowMessage("请选择上传的文件");
        else if (!objUserFile.CheckFileExt(this.InputFile1.FileName, FileExt))
            ShowMessage("请选择正确的图片格式文件");
        else if (this.InputFile1.ContentLength > 1024*1024)
            ShowMessage("上传文件请不要超过1M");
        else
        {

            objUserFile.UploadPath = System.Configuration.ConfigurationManager.AppSettings["GiftPhotoPath"];
            objFile.UploadFile = this.InputFile1;
            objFile.UserId = "0";
            // The upload happens before the name and number checks, so a rejection by any of those
            // checks comes after the file is stored. The returned photoid is parsed to an int for
            // info.PhotoID.
            string photoid = objUserFile.Upload(objFile);
            if (Global.IsNullorEmpty(giftname.Text))
                ShowMessage("礼品名称不能为空");
            else
            {
                // An empty sort box writes "0" back into the textbox and leaves sortNo at 0. Text
                // such as "a1" makes int.Parse throw, and the method returns with a message.
                int sortNo=0;
                if (Global.IsNullorEmpty(txtSort.Text))
                {
                    txtSort.Text = "0";
                }
                else
                {
                    try
                    {
                        sortNo = int.Parse(txtSort.Text);
                    }
                    catch
                    {
                        ShowMessage("排序号必须为数字");
                        return;
                    }
                }
                // The spread integral, pay, isnew and iscommend values are never read from the
                // form, so they reach GiftInfo as 0.
                float giftexpenditure = 0;
                float giftwoth = 0;
                float giftspreadnum = 0;
                int giftstock = 0;
                float pay = 0;

                int isnew = 0;
                int iscommend = 0;
                // Emptiness is checked before parsing. Any parse failure, including a stock of
                // "99999999999" that overflows int, falls into the catch and stops the submit.
                try
                {
                    if (Global.IsNullorEmpty(giftnum.Text.Trim()))
                    {
                        ShowMessage("库存不能为空");
                        return;
                    }
                    if (Global.IsNullorEmpty(giftexpend.Text.Trim()))
                    {
                        ShowMessage("积分不能为空");
                        return;
                    }
                    if (Global.IsNullorEmpty(giftworth.Text.Trim()))
                    {
                        ShowMessage("排序不能为空");
                        return;
                    }
                    giftexpenditure = float.Parse(giftexpend.Text.Trim());
                    giftstock = int.Parse(giftnum.Text.Trim());
                    giftwoth = float.Parse(giftworth.Text.Trim());
                }
                catch
                {
                    ShowMessage("请输入正确的数据");
                    return;
                }
                // One of the two radio buttons must be checked; rdIsShow maps to IsShow = 1 and
                // RdIsHide to 0.
                if (!rdIsShow.Checked && !RdIsHide.Checked)
                {
                    ShowMessage("请选择是否上架");
                    return;
                }
                GiftInfo info = new GiftInfo();
                info.IsShow = rdIsShow.Checked ? 1 : 0;
                info.Name = giftname.Text.Trim();
                info.ClassID = int.Parse(giftclass.SelectedValue);
                info.Price = 0;
                info.ExpendIntegral = giftexpenditure;
                info.SpreadIntegral = giftspreadnum;
                info.Worth = giftwoth;
                info.PhotoID = int.Parse(photoid);
                info.Stock = giftstock;
                info.UserValue = pay;
                info.IsCommend = iscommend;
                info.IsNew = isnew;
                info.Note = FCKNote.Value.ToString();
                info.Sort = sortNo;
                // The log entry records the current user id and the action text and is saved
                // together with the gift. A true result shows the continue-or-leave confirm.
                sl.Userid = du.getUserID();
                sl.Content = "添加礼品";
                if (Ai.GiftInfoAdd(info, sl))
                    ShowMessage1("您已成功添加礼品：" + info.Name + "，是否继续添加礼品");
                else
                    ShowMessage("礼品添加失败");
            }
        }
    }
    #endregion

}
