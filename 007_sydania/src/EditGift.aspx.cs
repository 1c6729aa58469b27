/*
 * Edits one gift record in two steps. On first load, Databind reads the ID query value into lblID,
 * loads that gift through Ai.GiftInfoSelect and fills the form, including a class dropdown built
 * from GiftClass.GetClass(0). On submit, SubmitBT_Click can upload a new photo, then checks the
 * name, sort order and numeric fields, builds a GiftInfo and passes it with a log entry to
 * Ai.GiftInfoUpdate. lblID carries the id between the two steps, and "0" marks a missing id.
 * Feedback is shown through startup alert scripts.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;
using Brettle.Web.NeatUpload;
public partial class Rest_Gift_EditGift : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    AdminIntegral Ai = new AdminIntegral();
    AdminUser au = new AdminUser();
    sydaniaUser du = new sydaniaUser();

    SystemLog sl = new SystemLog();
    /// <summary>
    /// Both message helpers register under the same "Startup" key, and ASP.NET ignores a second
    /// registration with the same type and key, so only the first script in a request is emitted.
    /// </summary>
    private void ShowMessage(string mess)
    {
        Page.ClientScript.RegisterStartupScript(
                                    typeof(System.Web.UI.Page),
                                     "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");

    }

    /// <summary>
    /// Escapes backslashes, single quotes, '&lt;' and line breaks so the message stays inside the
    /// JavaScript string literal even when it contains the entered gift name; after the alert it
    /// sends the browser to GiftList.aspx.
    /// </summary>
    private void ShowMessage1(string mess)
    {
        string safeMess = mess == null ? "" : mess.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\u003c").Replace("\r", "").Replace("\n", " ");
        Page.ClientScript.RegisterStartupScript(
                                    typeof(System.Web.UI.Page),
                                     "Startup", "<script language='javascript'>alert('" + safeMess + "！');window.location='GiftList.aspx';</script>");
        

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Common type is registered with AjaxPro on every request, postbacks included, so its
        // client proxy is present on each render.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));
        // The form is filled only on the first request; on postback the posted values have to
        // remain, so the click handler sees the user's edits.
        if (!IsPostBack)
        {
            Databind();
        }
    }
   

    private void Databind() 
    {
        try
        {
            // A missing ID parameter makes the indexer return null, ToString then throws, and the
            // catch handles that case.
            lblID.Text = Request.QueryString["ID"].ToString(); //礼品信息编码
        }
        catch
        {
            // SubmitBT_Click checks for this "0" and refuses to save.
            lblID.Text = "0";
            return;
        }

        GiftInfo gift = new GiftInfo();
        // Only the first element of the result is used; for ?ID=12 the value 12 is parsed and
        // element [0] is loaded.
        gift = Ai.GiftInfoSelect(int.Parse(lblID.Text),0)[0];
        giftname.Text = gift.Name;
        giftclass.SelectedValue = gift.ClassID.ToString();
        giftexpend.Text =gift.StrExpendIntegral;
        giftspread.Text = gift.StrSpreadIntegral;
        giftworth.Text = gift.Worth.ToString();
        giftnum.Text = gift.Stock.ToString();
        txtUserValue.Text = gift.UserValue.ToString();
        if (gift.IsShow == 1)
        { 
            rdIsShow.Checked = true;
            RdIsHide.Checked = false;
        }
        else 
        {
            rdIsShow.Checked = false;
            RdIsHide.Checked = true;
        }
        txtSort.Text = gift.Sort.ToString();
        // The thumbnail URL embeds the photo id; for example, photo 57 gives
        // ~/getImage_57_100_100_0_0_0.aspx.
        Image1.ImageUrl = string.Format("~/getImage_{0}_100_100_0_0_0.aspx", gift.PhotoID);
        // The stored note is HTML-decoded before it is placed in the rich-text editor.
        FCKNote.Value = Server.HtmlDecode(gift.Note.ToString());
        GiftClass gc = new GiftClass();
        DataTable dggc = gc.GetClass(0);
        if (dggc != null)
        {
            for (int i = 0; i < dggc.Rows.Count; i++)
            {
                // Each row's ClassName becomes the visible text and its id becomes the value,
                // which matches the ClassID used for the selection.
                ListItem Li = new ListItem(dggc.Rows[i]["ClassName"].ToString(), dggc.Rows[i]["id"].ToString());

                giftclass.Items.Add(Li);
            }
            // The selection is applied again here because the earlier assignment ran before these
            // class items were added to the list.
            giftclass.SelectedValue = gift.ClassID.ToString();
        }
    }
   
    protected void SubmitBT_Click(object sender, EventArgs e)
    {
       
        // A page opened without a usable ID never saves.
        if (lblID.Text == "0") { return; }
        string intPohotoId;
        if (!InputFile1.HasFile)
        {
            // With no new file, "-1" is later parsed into PhotoID.
            intPohotoId = "-1";
        }
        else
        {
            
            UserUploadFile upF = new UserUploadFile();
            UserUploadFileInfo ufInfo = new UserUploadFileInfo();
            //检查是否为图片文件
            string strExts = System.Configuration.ConfigurationManager.AppSettings["uploadImageFileExt"];
            // The allowed extensions come from the uploadImageFileExt app setting.
            if (!upF.CheckFileExt(InputFile1.FileName, strExts))
            {
                ShowMessage("请选择正确的图片格式文件");
                return;
            }

            //检查上传图片大小
            if (InputFile1.ContentLength > 1048576)
            {
                // This branch runs when the file is larger than 1048576 bytes (1024 × 1024, or 1
                // MB), and it returns before any upload.
                ShowMessage("上传文件请不要超过1M");
                return;
            }

            //上传图片
            upF.UploadPath = System.Configuration.ConfigurationManager.AppSettings["GiftPhotoPath"];
            ufInfo.UploadFile = InputFile1;
            ufInfo.UserId = "0";
            // The returned id string is later passed to int.Parse for PhotoID, so Upload must
            // return a numeric string.
            intPohotoId = upF.Upload(ufInfo);
            Image1.ImageUrl = string.Format("~/getImage_{0}_100_100_0_0_0.aspx", intPohotoId);

        }


        if (Global.IsNullorEmpty(giftname.Text))
        {
            ShowMessage("礼品名称不能为空");

            return;
        }
        else
        {
            int sort = 0;
            if (Global.IsNullorEmpty(this.txtSort.Text))
            {
                // An empty sort box is written back as "0", and sort stays 0.
                txtSort.Text = "0";
            }
            else
            {
                try
                {
                    // Non-numeric input such as "abc" throws a FormatException, which stops the
                    // save with a message.
                    sort = int.Parse(txtSort.Text);
                }
                catch
                {
                    ShowMessage("排序号必须为数字！");
                    return;
                }

            }

            float spread = 0;//0
            float price = 0;//0
            float expend = 0;//0
            int qty = 0;
            int isnew = 0;
            int iscommend = 0;
            float UserValue = 0;

            try
            {
                // Any single bad field, such as an empty stock box, throws and is reported with
                // the generic message.
                qty = int.Parse(giftnum.Text.Trim());
                price = float.Parse(giftworth.Text.Trim());
                UserValue = float.Parse(txtUserValue.Text);
                expend = float.Parse(giftexpend.Text);
                spread = float.Parse(giftspread.Text);
                // At least one of the two point costs must be nonzero: 0 and 0 is refused, while 0
                // and 50 passes.
                if (spread == 0 && expend == 0)
                {
                    ShowMessage("金豆和消费积分不能同时为0");
                    return;
                }
            }
            catch
            {
                ShowMessage("请输入正确的数据！");
                return;
            }






            GiftInfo gift = new GiftInfo();
            gift.ID = int.Parse(lblID.Text);
            gift.Name = giftname.Text.Trim();

            gift.ClassID = int.Parse(giftclass.SelectedValue);
            // Price is always stored as 0; the entered worth goes to Worth instead.
            gift.Price = 0;
            gift.SpreadIntegral = spread;
            gift.ExpendIntegral = expend;
            gift.Worth = price;

            gift.PhotoID = int.Parse(intPohotoId);
            gift.Stock = qty;
            // IsNew and IsCommend keep their initial value of 0.
            gift.IsNew = isnew;
            gift.IsCommend = iscommend;
            gift.UserValue = UserValue;
            gift.Note = FCKNote.Value.ToString();

            gift.IsShow = rdIsShow.Checked ? 1 : 0;
            sl.Userid = du.getUserID();
            sl.Content =  "礼品更新";
            gift.Sort = sort;
            // The update call receives the log entry, which carries du's id and a fixed content
            // text.
            if (Ai.GiftInfoUpdate(gift,sl))
            {
                ShowMessage1("您已成功修改礼品：" + gift.Name);
                // Databind reloads the saved gift, and the registered script then sends the
                // browser to GiftList.aspx.
                Databind(); 
            }
            else
            {
                ShowMessage("礼品更新失败");
            }
        }



    }
}
