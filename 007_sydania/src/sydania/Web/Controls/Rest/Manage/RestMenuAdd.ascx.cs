/*
 * Adds or edits one dish on a restaurant's menu, and exposes AjaxPro methods that list, read, add
 * and reorder or delete that restaurant's menu classes. On first load, Page_Load stores restId and
 * menuTableID in hidden fields. LoadData then fills the form: the class dropdown with delivery
 * suffixes, the weekday checkboxes and, when a dish id is given, the saved dish values. On submit,
 * btnSubmit_Click reuses an existing photo id or uploads a new image. If the chosen class
 * delivers, it encodes the checked weekdays as a bit string. It then calls MenuTable.AddInfo for
 * both a new dish (id 0) and an existing one. The hidden fields and tbMenuClass carry the ids from
 * the first load to the postback.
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
using Brettle.Web.NeatUpload;
using sydania;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using AjaxPro;
using sydania.Web.App_Code;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestMenuAdd : System.Web.UI.UserControl
    {

        #region 类实体
        private sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
        private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
        #endregion

        #region 属性

        /// <summary>
        /// profile对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// application对象
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        #endregion

        #region 变量
        /// <summary>
        /// Read only on first load, to preselect the class dropdown.
        /// </summary>
        private int menuClassID = 0;
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Registration runs on every request, postbacks included, so the client proxies for
            // this control and Common are always emitted.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(RestMenuAdd));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Common));
            // Setup runs only on the first load. On postback, the hidden fields keep the values
            // posted back from here.
            if (!IsPostBack)
            {
                BLL.Rest restbll = new BLL.Rest();
                // This local SydaniaClass shadows the field of the same name inside this block.
                SydaniaClass dc = new SydaniaClass();
                du.checkLogin();

                try
                {
                    hidRestID.Value = Global.RequestInt("restId");
                    // Without menuTableID the form is in add mode, which is marked by "0".
                    if (Request.QueryString["menuTableID"] != null)
                    {
                        hidMenuTableID.Value = Global.RequestInt("menuTableID");
                    }
                    else
                    {

                        hidMenuTableID.Value = "0";
                    }
                }
                catch
                {
                    dc.Location("非法操作！");
                }

                menuClassID = Global.RequestInt("menuClassID", 0);

                // CheckManger receives the parsed restaurant id before any form data is loaded.
                restbll.CheckManger(int.Parse(hidRestID.Value));
                LoadData();
            }

        }

        private void LoadData()
        {
            // Fills the {0} in the upload hint with the allowed extensions from application
            // settings.
            lblUploadImgMsg.Text = lblUploadImgMsg.Text.Replace("{0}", Global.GetApp("uploadImageFileExt"));
            uploadFile.Attributes.Add("onpropertychange", "viewFU()");
            img.Attributes.Add("onload", "javascript:DrawImage(this,100,100)");

            ddlMenuClass.Attributes.Add("onchange", "ddlMenuClassChanged()");

            BLL.Rest rest = new BLL.Rest();
            RestInfo restInfo = new RestInfo();

            restInfo = rest.GetInfo(int.Parse(hidRestID.Value));
            // For a restaurant with SClassId below 3 (for example 2), the deliver option is
            // disabled, not-deliver is forced and lblJoinOur is shown. Class 3 and above leave
            // both choices open.
            if (restInfo.SClassId < 3)
            {
                rdbIsDeliver1.Enabled = false;
                rdbIsDeliver0.Checked = true;
                lblJoinOur.Visible = true;
            }
            else
            {
                lblJoinOur.Visible = false;
            }
            lblRestName.Text = restInfo.Name;

            // The dropdown and checkbox list must be bound before setDdlByValue and the edit-mode
            // loop below use their items.
            ddlMenuClassBind();
            chkLstDeliverDayBind();

            dc.setDdlByValue(ddlMenuClass, menuClassID.ToString());
            // tbMenuClass starts at "0", the default class, and is overwritten with the saved
            // class in edit mode. Submit reads the class from this text box, not from the
            // dropdown.
            tbMenuClass.Text = "0";

            //选择已添加菜单
            if (int.Parse(hidMenuTableID.Value) > 0)
            {
                BLL.MenuTable mt = new BLL.MenuTable();
                MenuTableInfo mtInfo = new MenuTableInfo();
                mtInfo.UserId = du.getUserID();
                mtInfo.MenuTableId = int.Parse(hidMenuTableID.Value);

                mtInfo = mt.GetInfo(mtInfo);

                dc.setDdlByValue(ddlMenuClass, mtInfo.ClassId.ToString());

                tbMenuClass.Text = mtInfo.ClassId.ToString();
                tbName.Text = mtInfo.Name;
                tbPrice.Text = mtInfo.Price.ToString();
                tbMainNote.Text = mtInfo.MainNote;
                tbCalorie.Text = mtInfo.Calorie;
                tbPabulum.Text = mtInfo.Pabulum;
                tbTaste.Text = mtInfo.Taste;
                FCKNote.Value = mtInfo.Note;
                tbAmount.Text = mtInfo.Amount.ToString();

                // The weekday string is read by character, with index 0 mapped to the last
                // checkbox. With 7 items, deliverDay[0] sets item 6 and deliverDay[6] sets item 0.
                // The string must be at least as long as the item count.
                string deliverDay = dc.getWeekDays((int)mtInfo.DeliverDay);
                for (int i = 0, j = chkLstDeliverDay.Items.Count - 1; j >= 0; j--, i++)
                {
                    if (deliverDay[i] == '1')
                    {
                        chkLstDeliverDay.Items[j].Selected = true;
                    }
                    else
                    {
                        chkLstDeliverDay.Items[j].Selected = false;
                    }
                }

                // The image URL template's {0} receives the dish's photo id here, or "0" in add
                // mode.
                img.ImageUrl = img.ImageUrl.Replace("{0}", mtInfo.MenuPhotoID.ToString());

            }
            else
            {
                img.ImageUrl = img.ImageUrl.Replace("{0}", "0");
            }
        }

        //获取取菜日
        private void chkLstDeliverDayBind()
        {
            // The week table's first column supplies the display text and its second column the
            // value.
            DataTable dt = dc.getWeekTable();

            chkLstDeliverDay.DataSource = dt;
            chkLstDeliverDay.DataTextField = dt.Columns[0].ColumnName;
            chkLstDeliverDay.DataValueField = dt.Columns[1].ColumnName;
            chkLstDeliverDay.DataBind();
        }

        //绑定菜单分类

        private void ddlMenuClassBind()
        {
            BLL.MenuClass menuClass = new BLL.MenuClass();
            MenuClassInfo menuClassInfo = new MenuClassInfo();

            menuClassInfo.RestId = int.Parse(hidRestID.Value);
            menuClassInfo.UserId = du.getUserID();
            menuClassInfo.IsDeliver = -1;
            menuClassInfo.IsReserve = -1;
            DataTable dt = menuClass.GetTable(menuClassInfo);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each name is suffixed in the table before binding: isDeliver 0 appends the
                    // non-delivery tag and 1 appends the delivery tag. Other values leave the name
                    // unchanged.
                    if (Convert.ToInt32(dt.Rows[i]["isDeliver"]) == 0)
                    {
                        dt.Rows[i]["name"] = dt.Rows[i]["name"].ToString() + "(非外卖菜单)";
                    }
                    else if (Convert.ToInt32(dt.Rows[i]["isDeliver"]) == 1)
                    {
                        dt.Rows[i]["name"] = dt.Rows[i]["name"].ToString() + "(外卖菜单)";
                    }
                }
            }
            ddlMenuClass.DataSource = dt;
            ddlMenuClass.DataTextField = "name";
            ddlMenuClass.DataValueField = "id";
            ddlMenuClass.DataBind();
            // The default class, with value 0, is inserted after DataBind so it stays first. If dt
            // is null, it is the only item.
            ddlMenuClass.Items.Insert(0, new ListItem("默认分类(非外卖菜单)", "0"));


        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Name and price must both be non-blank after trimming. Otherwise dc.Location is
            // called with a failure message.
            if (tbName.Text.Trim().Length > 0 && tbPrice.Text.Trim().Length > 0)
            {

            }
            else
            {
                dc.Location("提交失败！");
            }
            MenuTableInfo mtInfo = new MenuTableInfo();
            BLL.MenuTable mt = new BLL.MenuTable();

            int photoUploadId = 0;
            // A positive hidPhotoID reuses an already uploaded photo and skips the upload. A value
            // of 0 or below takes the upload branch.
            if (int.Parse(hidPhotoID.Value) > 0)
            {
                photoUploadId = int.Parse(hidPhotoID.Value);
            }
            else
            {
                //上传图片
                UserUploadFile uufBll = new UserUploadFile();
                UserUploadFileInfo uufInfo = new UserUploadFileInfo();
                string exts = ConfigurationManager.AppSettings["uploadImageFileExt"];

                uufBll.UploadPath = ConfigurationManager.AppSettings["RestMenuPath"];
                if (uploadFile.HasFile)
                {
                    if (Common.checkImgExt(uploadFile.FileName.Trim()) == 0)
                    {
                        dc.back("图片类型不允许上传！只允许上传以下类型图片：" + Global.GetApp("uploadImageFileExt") + "！");
                    }

                    // The setting is multiplied by 1024 before comparing with GetFileSize, and the
                    // message reports it as KB. For example, a setting of 200 gives a limit of
                    // 204800.
                    long maxSize = long.Parse(Global.GetApp("RestMenuImageSize"));
                    if (uufBll.GetFileSize(uploadFile) > maxSize * 1024)
                    {
                        dc.back("图片大小超出限制！图片最大" + maxSize.ToString() + "KB！");
                    }

                }

                uufInfo.UploadFile = uploadFile;
                uufInfo.UserId = du.getUserID().ToString();

                // Upload is called whether or not HasFile was true, and its string result is
                // parsed as the photo id.
                photoUploadId = int.Parse(uufBll.Upload(uufInfo));
            }

            BLL.MenuClass mc = new MenuClass();
            Model.MenuClassInfo mcInfo = new MenuClassInfo();
            // The class comes from tbMenuClass, whose text must be an integer. That class's
            // IsDeliver decides whether weekdays are recorded; otherwise deliverDay stays 0.
            mcInfo.MenuClassId = int.Parse(tbMenuClass.Text);
            mcInfo = mc.GetInfo(mcInfo);
            int deliverDay = 0;
            if (mcInfo.IsDeliver == 1)
            {
                string str = "";
                // Prepending puts item 0 at the last character. For 7 items with items 0 and 2
                // checked, str becomes "0000101". This mirrors LoadData's reading order, so saving
                // and reloading map each checkbox to the same day.
                for (int i = 0; i < chkLstDeliverDay.Items.Count; i++)
                {
                    if (chkLstDeliverDay.Items[i].Selected)
                    {
                        str = "1" + str;
                    }
                    else
                    {
                        str = "0" + str;
                    }
                }
                deliverDay = dc.getWeekDays(str);
            }

            mtInfo.RestID = int.Parse(hidRestID.Value);
            mtInfo.MenuTableId = int.Parse(hidMenuTableID.Value);
            mtInfo.ClassId = int.Parse(tbMenuClass.Text);
            // Every free-text field passes through replaceBadStr before storage. Price and Amount
            // are parsed directly from their text boxes.
            mtInfo.Name = dc.replaceBadStr(tbName.Text.Trim());
            mtInfo.Price = float.Parse(tbPrice.Text.Trim());
            mtInfo.MainNote = dc.replaceBadStr(tbMainNote.Text.Trim());
            mtInfo.Calorie = dc.replaceBadStr(tbCalorie.Text.Trim());
            mtInfo.Pabulum = dc.replaceBadStr(tbPabulum.Text.Trim());
            mtInfo.Taste = dc.replaceBadStr(tbTaste.Text.Trim());
            mtInfo.Note = dc.replaceBadStr(FCKNote.Value.Trim());
            // Photo is left empty; the image is referenced only through MenuPhotoID.
            mtInfo.Photo = "";
            mtInfo.MenuPhotoID = photoUploadId;
            mtInfo.DeliverDay = deliverDay;
            mtInfo.Amount = int.Parse(tbAmount.Text);
            int id =  mt.AddInfo(mtInfo);
            // A positive id from AddInfo counts as success. In add mode the redirect URL carries
            // menuClassID so the same class is preselected. In edit mode it carries menuTableId
            // with the saved id. Both cases pass the parent.GetList() script.
            if (id > 0)
            {
                if (int.Parse(hidMenuTableID.Value) == 0)
                {
                    dc.location("parent.GetList();", "添加成功！", "/Rest/Manage/RestMenuAdd.aspx?restID=" + hidRestID.Value + "&menuClassID="+tbMenuClass.Text);
                }
                else
                {
                    dc.location("parent.GetList();",
                        "修改成功！", "/Rest/Manage/RestMenuAdd.aspx?restID=" + hidRestID.Value + "&menuTableId=" + id.ToString());                
                }
            }
        }

        /// <summary>
        /// Returns null unless IsLogin is positive. Otherwise each class name gets both a delivery
        /// and a reservation suffix; for example, isDeliver 1 and isReserve 0 give name plus
        /// "(外卖菜单)(不可提前预订)".
        /// </summary>
        [AjaxMethod]
        public static DataTable GetMenuClass(int restID)
        {
            sydania.BLL.sydaniaUser du = new BLL.sydaniaUser();
            DataTable dr = null;

            if (du.IsLogin() > 0)
            {
                BLL.MenuClass mc = new MenuClass();
                Model.MenuClassInfo mcInfo = new MenuClassInfo();
                mcInfo.RestId = restID;
                mcInfo.UserId = du.getUserID();
                mcInfo.IsDeliver = -1;
                mcInfo.IsReserve = -1;

                dr = mc.GetTable(mcInfo);
                string str = "", str1 = "";
                if (dr != null)
                {
                    for (int i = 0; i < dr.Rows.Count; i++)
                    {
                        str = dr.Rows[i]["name"].ToString();
                        if (Convert.ToInt32(dr.Rows[i]["isDeliver"]) == 0)
                        {
                            str += "(非外卖菜单)";
                        }
                        else if (Convert.ToInt32(dr.Rows[i]["isDeliver"]) == 1)
                        {
                            str += "(外卖菜单)";
                        }
                        if (Convert.ToInt32(dr.Rows[i]["isReserve"]) == 0)
                        {
                            str1 = "(不可提前预订)";
                        }
                        else if (Convert.ToInt32(dr.Rows[i]["isReserve"]) == 1)
                        {
                            str1 = "(可以提前预订)";
                        }
                        dr.Rows[i]["name"] = str + str1;
                    }
                }
            }
            return dr;
        }

        /// <summary>
        /// Returns an empty MenuClassInfo when IsLogin is not positive, and otherwise the record
        /// loaded for menuClassID.
        /// </summary>
        [AjaxMethod]
        public static sydania.Model.MenuClassInfo GetMenuClassInfo(int menuClassID)
        {
            sydania.BLL.sydaniaUser du = new BLL.sydaniaUser();
            sydania.Model.MenuClassInfo mcInfo = new MenuClassInfo();

            if (du.IsLogin() > 0)
            {
                sydania.BLL.MenuClass mc = new MenuClass();

                mcInfo.MenuClassId = menuClassID;

                mcInfo = mc.GetInfo(mcInfo);
            }
            return mcInfo;
        }

        /// <summary>
        /// This is an instance method, so it can use the control's SydaniaClass field. The
        /// IsManager check runs first, then the blank-name check. It returns "0" after AddInfo and
        /// an error text in every other case, so callers test for "0".
        /// </summary>
        [AjaxMethod]
        public string MenuClassAdd(int restID, int menuClassID, string menuClassName, string menuClassNote,
           int isDeliver, int isReserve)
        {
            BLL.Rest rb = new BLL.Rest();
            if (rb.IsManager(restID) == false)
            {
                return "你没有管理权限！";
            }

            if (menuClassName.Trim().Length == 0)
            {
                return "请您输入类别名称！";
            }

            MenuClassInfo mcInfo = new MenuClassInfo();
            BLL.MenuClass mc = new MenuClass();
            mcInfo.MenuClassId = menuClassID;
            mcInfo.Name = dc.replaceBadStr(menuClassName.Trim());
            mcInfo.Note = dc.replaceBadStr(menuClassNote.Trim());
            mcInfo.IsDeliver = isDeliver;
            mcInfo.RestId = restID;
            mcInfo.IsReserve = isReserve;

            mc.AddInfo(mcInfo);
            return "0";
        }
        /// <summary>
        /// The permission check by class id runs first. operateType then maps 1 to delete, 2 to
        /// orderDown and 3 to orderUp, and any other value returns an error before touching data. A
        /// Manage result of 1 returns "1", -1 returns the message that the class still holds menus,
        /// and anything else returns an empty string.
        /// </summary>
        [AjaxMethod]
        public static string MenuClassManage(int menuClassID, int operateType)
        {
            BLL.MenuClass mc = new MenuClass();
            string str = "";
            if (mc.IsRestManagerByMenuClassID(menuClassID) == false)
            {
                return ("你没有管理权限！");
            }
            if (operateType == 1)
                str = "delete";
            else if (operateType == 2)
                str = "orderDown";
            else if (operateType == 3)
                str = "orderUp";
            else
                return ("参数错误！");

            Model.MenuClassInfo mcInfo = new MenuClassInfo();
            sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
            mcInfo.MenuClassId = menuClassID;
            mcInfo.UserId = du.getUserID();
            int result = mc.Manage(mcInfo, str);
            string strReturn = "";
            if (result == 1)
                strReturn = "1";
            else if (result == -1)
                strReturn = "有菜单存在，不能删除此菜单分类！";

            return strReturn;

        }
    }
}
