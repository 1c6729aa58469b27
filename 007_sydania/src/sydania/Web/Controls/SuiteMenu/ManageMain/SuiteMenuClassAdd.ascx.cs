/*
 * Lets a shop manager create, edit, reorder and delete suite-menu classes for one Rest through
 * AjaxPro calls. On the first request Page_Load stores restID and smClassID in hidden fields, runs
 * CheckManger for that shop, shows its name and binds the weekday checklist. SMClassAdd turns the
 * selected day string into the integer stored in Days through getWeekDays. SuiteMenuClassGetInfo
 * turns Days back into DayStr with the other overload. Each Ajax method that takes a class ID
 * loads the class and checks IsManager against the shop that owns it before acting.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuClassAdd : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuClassAdd));
            if (!Page.IsPostBack)
            {
                hidRestID.Value = Global.RequestInt("restID");
                hidID.Value = Global.RequestInt("smClassID", 0).ToString();
                sydania.BLL.Rest r = new sydania.BLL.Rest();
                r.CheckManger(int.Parse(hidRestID.Value));
                sydania.Model.RestInfo i = new sydania.Model.RestInfo();
                i = r.GetInfo(int.Parse(hidRestID.Value));
                this.lblRestName.Text = i.Name;

                chkLstDeliverDayBind();
                // Each click on the checklist runs the client-side checkSelAll function.
                chkLstDeliverDay.Attributes.Add("onclick", "checkSelAll();");
            }
        }
        public void loadData()
        {
            if (int.Parse(hidID.Value) > 0)
            {
                sydania.Model.SuiteMenuClassInfo info = SuiteMenuClassGetInfo(int.Parse(hidID.Value));
                if (info != null)
                {
                }

            }
        }
        

        #region  星期有关的
        SydaniaClass dc = new SydaniaClass();
        /// <summary>
        /// The text comes from the week table's first column and the value from its second, so
        /// getWeekTable's column order decides what the user sees and what is posted.
        /// </summary>
        private void chkLstDeliverDayBind()
        {
            DataTable dt = dc.getWeekTable();

            chkLstDeliverDay.DataSource = dt;
            chkLstDeliverDay.DataTextField = dt.Columns[0].ColumnName;
            chkLstDeliverDay.DataValueField = dt.Columns[1].ColumnName;
            chkLstDeliverDay.DataBind();
        }


        #endregion



        #region SuiteMenuClass
        /// <summary>
        /// 添加修改套餐类别
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public string SMClassAdd(int restID, int ID, string Name, int OrderNumber, string Note, string DayStr, int isReserve)
        {
            sydania.BLL.Rest r = new sydania.BLL.Rest();
            // An existing class (ID > 0) must belong to restID too, so another shop's class is
            // neither overwritten nor moved to this shop.
            if (!r.IsManager(restID)) { return "您没有管理权限"; }
            if (ID > 0)
            {
                sydania.Model.SuiteMenuClassInfo old = new sydania.BLL.SuiteMenu().SuiteMenuClassInfoGet(ID);
                if (old == null || old.RestID != restID) { return "您没有管理权限"; }
            }


            // Blank or whitespace-only names are rejected only after the permission checks; Name
            // and Note are stored trimmed.
            if (Name.Trim().Length == 0)
            {
                return "请填写类别名称";
            }

            SydaniaClass Dc = new SydaniaClass();
            // The chosen weekdays arrive as DayStr text and are stored as the integer that
            // getWeekDays returns.
            int days= Dc.getWeekDays(DayStr);

            sydania.BLL.SuiteMenu sm=new sydania.BLL.SuiteMenu();


            sydania.Model.SuiteMenuClassInfo info = new sydania.Model.SuiteMenuClassInfo();

            info.RestID = restID;
            info.ID = ID;
            info.Name = Name.Trim();
            info.OrderNumber = OrderNumber;
            info.Note = Note.Trim();
            info.Days = days;
            info.IsReserve = isReserve;
            

            // ID is passed through unchanged, so the same call serves a new class and an existing
            // one (a positive ID, already checked above). The BLL result reaches the client as
            // text.
            return sm.SuiteMenuClassAdd(info).ToString();
        }


        [AjaxPro.AjaxMethod()]
        public sydania.Model.SuiteMenuClassInfo SuiteMenuClassGetInfo(int ID)
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            sydania.Model.SuiteMenuClassInfo info = sm.SuiteMenuClassInfoGet(ID);
            ///处理星期
           SydaniaClass Dc = new SydaniaClass();
            // Days is converted to DayStr before the permission check, but a caller who does not
            // manage the class's shop still gets null.
            info.DayStr= Dc.getWeekDays(info.Days);

            sydania.BLL.Rest r = new sydania.BLL.Rest();
            if (!r.IsManager(info.RestID)) { return null; }
            return info;
        }



        [AjaxPro.AjaxMethod()]
        public int SuiteMenuClassDelete(int ID)
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();

            sydania.Model.SuiteMenuClassInfo info = sm.SuiteMenuClassInfoGet(ID);
            sydania.BLL.Rest r = new sydania.BLL.Rest();
            // Permission comes from the stored class's RestID, not from anything the caller sends.
            if (!r.IsManager(info.RestID)) { return -1; }

            int i = sm.SuiteMenuClassDelete(info);
            return i;
        }

        [AjaxPro.AjaxMethod()]
        public string ClassManage(int ID, int o)
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            sydania.Model.SuiteMenuClassInfo info = sm.SuiteMenuClassInfoGet(ID);
            sydania.BLL.Rest r = new sydania.BLL.Rest();
            if (!r.IsManager(info.RestID)) { return "您没有管理权限"; }

            string s = "";
            // o selects the action: 1 is delete, 2 is orderDown and 3 is orderUp. Any other value
            // returns 参数错误 without calling the BLL.
            if (o == 1) s = "delete";
            else if (o == 2) s = "orderDown";
            else if (o == 3) s = "orderUp";
            else return "参数错误";

            int i = sm.SuiteMenuClassManage(ID, s);
            string back = "";
            // Only results 1 and -1 are passed on as text; any other result gives an empty string.
            if (i == 1) back = "1";
            else if (i == -1) back = "-1";
            return back;
        }
        #endregion
    }



    /// <summary>
    /// Carries a class list's text, first ID, menu markup and count back to a caller as public
    /// fields with empty or zero defaults.
    /// </summary>
    public class SMClassListReturnInfo
    {
        public string ListTxt = "";
        public int FirstID = 0;
        public string DivSMClassMenu = "";
        public int Count = 0;
    }

    /// <summary>
    /// Carries config list text, menu item markup and the config list itself; List starts as an
    /// empty list rather than null.
    /// </summary>
    public class SMConfigGetListReturnInfo
    {
        public string ListTxt = "";
        public string DivSMConfigMenuItem = "";
        public IList<sydania.Model.SuiteMenuConfigInfo> List = new List<sydania.Model.SuiteMenuConfigInfo>();
    }

  
}
