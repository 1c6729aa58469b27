/*
 * Add-or-edit form for one dish (a menu table) of a restaurant. On the first load it reads restId,
 * menuTableId and smClassID from the query and checks the manager. A class belonging to another
 * restaurant falls back to uncategorized (0). LoadData then fills the form, including a weekday
 * checkbox list decoded from the stored DeliverDay value. btnSubmit_Click repeats the ownership
 * checks, then either reuses a photo id or uploads an image after extension and size checks. It
 * encodes the ticked days as a 0/1 string, saves through SuiteMenu.SuiteMenuTableAdd and reacts to
 * its result. isTableNameExist lets client script check for a duplicate name.
 */
namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.DataProviders;
using sydania.BLL;
using sydania.Model;
using Rest = sydania.BLL.Rest;
using SuiteMenu = sydania.BLL.SuiteMenu;

using AjaxPro;
using Brettle.Web.NeatUpload;
using sydania.Utility;

using System.Web.SessionState;

public class SuiteMenuTableAdd : UserControl
{
    protected Label lblRestName;
    protected HiddenField hidRestID;
    protected HiddenField hidMenuTableID;
    protected HiddenField hidSMClassID;
    protected Label lblSMClassName;
    protected CheckBoxList chkLstDeliverDay;
    protected CustomValidator CustomValidator3;
    protected TextBox tbDeliverTime;
    protected TextBox tbName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected CustomValidator CustomValidator2;
    protected CustomValidator CustomValidator4;
    protected TextBox tbAmount;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected RangeValidator RangeValidator1;
    protected TextBox tbMainNote;
    protected TextBox tbCalorie;
    protected TextBox tbPabulum;
    protected TextBox tbTaste;
    protected InputFile uploadFile;
    protected CustomValidator CustomValidator1;
    protected Label lblUploadImgMsg;
    protected HyperLink hlPhoto;
    protected HiddenField hidPhotoID;
    protected Image img;
    protected Button btnSubmit;
    protected ValidationSummary ValidationSummary1;
    protected ProgressBar ProgressBar1;

    private SydaniaClass dc = new SydaniaClass();
    private sydaniaUser du = new sydaniaUser();
    private int menuClassID = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuTableAdd));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));
		// Setup runs only on the first request; on postback the hidden fields bring restaurant,
		// dish and class ids back from the form.
		if (!IsPostBack)
        {
            Rest r = new Rest();
            hidRestID.Value = Global.RequestInt("restId");
            r.CheckManger(int.Parse(hidRestID.Value));

            hidMenuTableID.Value = Global.RequestInt("menuTableId", 0).ToString();

            hidSMClassID.Value = Global.RequestInt("smClassID", 0).ToString();
            // A positive class id is kept only if that class belongs to this restaurant; otherwise
            // it is reset to 0 and shown as uncategorized.
            if (int.Parse(hidSMClassID.Value) > 0)
            {
                SuiteMenu sm = new SuiteMenu();
                SuiteMenuClassInfo smclassinfo = sm.SuiteMenuClassInfoGet(int.Parse(hidSMClassID.Value));
                if (int.Parse(hidRestID.Value) == smclassinfo.RestID)
                {
                    lblSMClassName.Text = smclassinfo.Name;
                }
                else
                {
                    hidSMClassID.Value = "0";
                    lblSMClassName.Text = "未分类";
                }
            }
            else
            {
                lblSMClassName.Text = "未分类";
            }

            LoadData();
        }

        
    }

    private void LoadData()
    {
        // The label text holds a {0} placeholder, replaced with the allowed image extensions from
        // the uploadImageFileExt setting.
        lblUploadImgMsg.Text = lblUploadImgMsg.Text.Replace("{0}", Global.GetApp("uploadImageFileExt"));
        uploadFile.Attributes.Add("onpropertychange", "viewFU()");

        img.Attributes.Add("onload", "javascript:DrawImage(this,100,100)");

        chkLstDeliverDay.Attributes.Add("onclick", "checkSelAll();");

        Rest rest = new Rest();
        RestInfo _restinfo = new RestInfo();
        _restinfo = rest.GetInfo(int.Parse(hidRestID.Value));
        lblRestName.Text = _restinfo.Name;

        chkLstDeliverDayBind();

        // A positive menuTableId means edit mode: the stored dish is loaded and its ownership
        // compared with hidRestID.
        if (int.Parse(hidMenuTableID.Value) > 0)
        {
            SuiteMenu sm = new SuiteMenu();
            SuiteMenuTableInfo smtableinfo = new SuiteMenuTableInfo();
            smtableinfo = sm.SuiteMenuTableGet(int.Parse(hidMenuTableID.Value));

            if (smtableinfo.RestID != int.Parse(hidRestID.Value))
            {
                dc.Error();
            }

            tbName.Text = smtableinfo.Name;
            tbMainNote.Text = smtableinfo.MainNote;
            tbCalorie.Text = smtableinfo.Calorie;
            tbPabulum.Text = smtableinfo.Pabulum;
            tbTaste.Text = smtableinfo.Taste;

            string weekNum = dc.getWeekDays(smtableinfo.DeliverDay);
            // i walks the day string forward while j walks the checkboxes backward, so the first
            // character drives the last item. For example, 7 items and "1000000" tick only the
            // last. The string needs at least as many characters as there are items.
            for (int i = 0, j = chkLstDeliverDay.Items.Count - 1; j >= 0; j--, i++)
            {
                if (weekNum[i] == '1')
                {
                    chkLstDeliverDay.Items[j].Selected = true;
                }
                else
                {
                    chkLstDeliverDay.Items[j].Selected = false;
                }
            }

            // ImageUrl in markup carries a {0} placeholder, filled with the stored PhotoID, or
            // with 0 for a new dish.
            img.ImageUrl = img.ImageUrl.Replace("{0}", smtableinfo.PhotoID.ToString());
        }
        else
        {
            img.ImageUrl = img.ImageUrl.Replace("{0}", "0");
        }
    }

    private void chkLstDeliverDayBind()
    {
        DataTable dt = dc.getWeekTable();
        chkLstDeliverDay.DataSource = dt;
        // The week table's first column supplies the item text and its second column supplies the
        // value.
        chkLstDeliverDay.DataTextField = dt.Columns[0].ColumnName;
        chkLstDeliverDay.DataValueField = dt.Columns[1].ColumnName;
        chkLstDeliverDay.DataBind();
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (tbName.Text.Trim().Length == 0)
        {
            dc.Location("提交失败!");
        }

        SuiteMenuTableInfo smtableinfo = new SuiteMenuTableInfo();
        SuiteMenu sm = new SuiteMenu();

        // The manager and ownership checks are repeated on submit because hidRestID and
        // hidMenuTableID come back from the browser.
        new Rest().CheckManger(int.Parse(hidRestID.Value));
        if (int.Parse(hidMenuTableID.Value) > 0 && sm.SuiteMenuTableGet(int.Parse(hidMenuTableID.Value)).RestID != int.Parse(hidRestID.Value))
        {
            dc.Error();
        }

        int photoId = 0;
        // A positive hidPhotoID reuses an already chosen photo; otherwise an upload is attempted.
        if (int.Parse(hidPhotoID.Value) > 0)
        {
            photoId = int.Parse(hidPhotoID.Value);
        }
        else
        {
            #region 上传图片
            sydania.BLL.UserUploadFile uploadFileNeat = new sydania.BLL.UserUploadFile();
            UserUploadFileInfo uFileInfo = new UserUploadFileInfo();

            string uploadImgExt = ConfigurationManager.AppSettings["uploadImageFileExt"];
            uploadFileNeat.UploadPath = ConfigurationManager.AppSettings["SuiteMenuPath"];
            uFileInfo.UploadFile = uploadFile;
            uFileInfo.UserId = du.getUserID().ToString();

            // Extension and size checks run only when a file was posted, yet Upload is called in
            // either case and its return is parsed with int.Parse.
            if (uploadFile.HasFile)
            {
                if (sydania.Web.App_Code.Common.checkImgExt(uploadFile.FileName.Trim()) == 0)
                {
                    dc.back("图片类型不允许上传！只允许上传以下类型图片：" + Global.GetApp("uploadImageFileExt") + "！");
                }
                // RestMenuImageSize is in KB; for example, 200 allows up to 204800 bytes.
                long filesize = long.Parse(Global.GetApp("RestMenuImageSize"));
                if (uploadFileNeat.GetFileSize(uploadFile) > ((filesize) * 1024))
                {
                    dc.back("图片大小超出限制！图片最大" + filesize.ToString() + "KB！");
                }
            }

            photoId = int.Parse(uploadFileNeat.Upload(uFileInfo));
            #endregion
        }

        string strWeekDays = "";
        // Each item is prepended, so item 0 ends up as the last character. This mirrors the
        // reversed decoding in LoadData: with only item 0 of 7 ticked, the string is "0000001".
        for (int i = 0; i < chkLstDeliverDay.Items.Count; i++)
        {
            if (chkLstDeliverDay.Items[i].Selected == true)
            {
                strWeekDays = "1" + strWeekDays;
            }
            else
            {
                strWeekDays = "0" + strWeekDays;
            }
        }
        int weekDaysNum = dc.getWeekDays(strWeekDays);

        smtableinfo.RestID = int.Parse(hidRestID.Value);
        smtableinfo.ID = int.Parse(hidMenuTableID.Value);
        smtableinfo.Name = dc.replaceBadStr(tbName.Text.Trim());
        smtableinfo.MainNote = dc.replaceBadStr(tbMainNote.Text.Trim());
        smtableinfo.Calorie = dc.replaceBadStr(tbCalorie.Text.Trim());
        smtableinfo.Pabulum = dc.replaceBadStr(tbPabulum.Text.Trim());
        smtableinfo.Taste = dc.replaceBadStr(tbTaste.Text.Trim());
        // Only PhotoID is stored; the address is left empty.
        smtableinfo.PhotoAddr = "";
        smtableinfo.PhotoID = photoId;
        smtableinfo.DeliverDay = weekDaysNum;
        smtableinfo.ClassID = int.Parse(hidSMClassID.Value);

        // The BLL result drives the outcome: 0 shows the duplicate-name alert, a positive value
        // shows success, and a negative value writes nothing. ID 0 in smtableinfo marks an add.
        int result = sm.SuiteMenuTableAdd(smtableinfo);
        if (result == 0)
        {
            Response.Write("<script language='javascript'>alert('您添加或修改的饭菜名称已经存在');</script>");
        }
        else if (result > 0)
        {
            // An add reloads a blank form in the same class. An edit reloads with menuTableId and
            // also closes the pop-up through parent.tb_remove().
            if (int.Parse(hidMenuTableID.Value) == 0)
            {
                dc.location("parent.SMTableList();", "添加成功", "/SuiteMenu/ManageMain/SuiteMenuTableAdd.aspx?restID=" + hidRestID.Value + "&smClassID=" + hidSMClassID.Value);
            }
            else
            {
                dc.location("parent.SMTableList();parent.tb_remove();", "修改成功", "/SuiteMenu/ManageMain/SuiteMenuTableAdd.aspx?restID=" + hidRestID.Value + "&menuTableId=" + smtableinfo.ID.ToString() + "&smClassID=" + hidSMClassID.Value);
            }
        }
    }

    [AjaxMethod]
    public int isTableNameExist(int restID, int menuID, string Name)
    {
        Rest rest = new Rest();
        if (!rest.IsManager(restID))
            return -1;

        SuiteMenuTableInfo smTable = new SuiteMenuTableInfo();
        SuiteMenu sm = new SuiteMenu();
        smTable.RestID = restID;
        smTable.ID = menuID;
        smTable.Name = Name;
        return sm.isTableNameExist(smTable);
    }
}
}
