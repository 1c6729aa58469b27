/*
 * Manages the menu classes of one Rest record. The first load puts restID into a hidden field,
 * shows the record's name and fills a drop-down with its menu classes, each labelled with delivery
 * and reservation suffixes. Afterwards two Ajax methods serve the client: GetMenuClassTable
 * returns the class table for a restID, and Manage deletes or reorders one MenuTable entry. Both
 * check that the current user manages the record before changing or returning data. The type is
 * registered with Ajax.Utility on every load so the client can call them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using Ajax;

using sydania.BLL;
using sydania.Utility;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public class RestMenuManage : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        protected HiddenField hidRestID;
        protected DropDownList ddlMenuClass;

        sydaniaUser du = new sydaniaUser();

        protected DefaultProfile Profile
        {
            get { return ((DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration sits outside the IsPostBack check, so it runs on every request,
            // postbacks included.
            Ajax.Utility.RegisterTypeForAjax(typeof(RestMenuManage));
            if (!IsPostBack)
            {
                du.checkLogin();
                hidRestID.Value = Global.RequestInt("restID").ToString();

                this.DataLoad();
            }

        }

        /// <summary>
        /// 数据装载
        /// </summary>
        private void DataLoad()
        {
            try
            {
                RestInfo restInfo = new RestInfo();
                sydania.BLL.Rest restBll = new sydania.BLL.Rest();

                restInfo = restBll.GetInfo(int.Parse(hidRestID.Value));
                lblRestName.Text = restInfo.Name;
            }
            catch { hidRestID.Value = "0"; }

            this.menuClassLoad();

            // Changing the selection calls the client-side function ddlMenuClassChanged.
            ddlMenuClass.Attributes.Add("onchange", "ddlMenuClassChanged()");
        }
        //==============================私有函数=====================================
        /// <summary>
        /// 载入菜单类别
        /// </summary>
        private void menuClassLoad()
        {
            DataTable dt = null;
            if (int.Parse(hidRestID.Value) > 0)
            {

                sydania.BLL.MenuClass bll = new MenuClass();
                sydania.Model.MenuClassInfo model = new MenuClassInfo();

                model.UserId = du.getUserID();
                model.RestId = int.Parse(hidRestID.Value);
                // Both IsDeliver and IsReserve are passed as -1 here, while GetMenuClassTable
                // leaves them unset.
                model.IsDeliver = -1;
                model.IsReserve = -1;

                dt = bll.GetTable(model);
            }

            string name = "";
            string reserveDescrition = "";
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Example: a row named "Lunch" with isDeliver 1 and isReserve 0 is shown as
                    // "Lunch(外卖菜单)(不可提前预订)". An isDeliver value other than 0 or 1 adds no delivery
                    // suffix.
                    name = dt.Rows[i]["name"].ToString();
                    if (Convert.ToInt32(dt.Rows[i]["isDeliver"]) == 0)
                    {
                        name += "(非外卖菜单)";
                    }
                    else if (Convert.ToInt32(dt.Rows[i]["isDeliver"]) == 1)
                    {
                        name += "(外卖菜单)";
                    }
                    if (Convert.ToInt32(dt.Rows[i]["isReserve"]) == 0)
                    {
                        reserveDescrition = "(不可提前预订)";
                    }
                    else if (Convert.ToInt32(dt.Rows[i]["isReserve"]) == 1)
                    {
                        reserveDescrition = "(可以提前预订)";
                    }
                    dt.Rows[i]["name"] = name + reserveDescrition;
                }
            }

            // Items are cleared first, so when dt is null the list ends up holding only the
            // default entry.
            ddlMenuClass.Items.Clear();
            ddlMenuClass.DataSource = dt;
            ddlMenuClass.DataTextField = "name";
            ddlMenuClass.DataValueField = "id";
            ddlMenuClass.DataBind();

            // The default entry with value "0" is inserted after DataBind rebuilds the items, so
            // it stays first.
            ddlMenuClass.Items.Insert(0, new ListItem("默认分类(非外卖菜单)", "0"));
        }

        [AjaxMethod]
        public DataTable GetMenuClassTable(int restID)//获取菜单分类表
        {
            DataTable dt = null;
            sydania.BLL.Rest restBll = new sydania.BLL.Rest();
            // A caller who does not manage restID gets null, and so does a manager who passes a
            // restID of 0 or less.
            if (!restBll.IsManager(restID))//不是管理员
            {
                return dt;
            }
            else
            {
                if (restID > 0)
                {

                    sydania.BLL.sydaniaUser dUser = new sydaniaUser();
                    MenuClass bll = new MenuClass();

                    sydania.Model.MenuClassInfo model = new MenuClassInfo();
                    // The user ID is read from a new sydaniaUser inside the method rather than
                    // from the control's du field.
                    model.UserId = dUser.getUserID();
                    model.RestId = restID;

                    dt = bll.GetTable(model);

                    if (dt != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Only the delivery suffix is added here; no reservation text is
                            // appended.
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
                }
                return dt;
            }
        }//获取菜单分类表

        [AjaxMethod]
        public static string Manage(int ID, int o)//管理主体
        {
            sydaniaUser dUser = new sydaniaUser();

            MenuTable mtb = new MenuTable();

            sydania.Model.MenuTableInfo model = new MenuTableInfo();
            model.MenuTableId = ID;
            model.UserId = dUser.getUserID();

            // The entry is looked up by ID together with the caller's user ID, and a null result
            // ends the call with the no-permission message.
            model = mtb.GetInfo(model);
            if (model == null)//数据访问有问题
            {
                return "你没有管理权限！";
            }

            sydania.BLL.Rest restBll = new sydania.BLL.Rest();
            // This check uses the RestID stored on the entry, not a value sent by the client.
            if (!restBll.IsManager(model.RestID))//不是管理员
            {
                return "你没有管理权限！";
            }

            string manage = "";

            // The operation code is checked only after both permission checks, so an invalid o
            // from a non-manager still gets the no-permission message. The codes 1, 2 and 3 map to
            // delete, orderDown and orderUp.
            if (o == 1) manage = "delete";
            else if (o == 2) manage = "orderDown";
            else if (o == 3) manage = "orderUp";
            else return "参数错误！";

            int returnValue = 0;

            returnValue = mtb.Manage(ID, dUser.getUserID(), manage);

            string s = "";
            // A BLL result of 1 returns "1" and -1 returns the message that menus exist and the
            // class cannot be deleted. Any other result returns an empty string.
            if (returnValue == 1) s = "1";
            else if (returnValue == -1) s = "有菜单存在，不能删除此菜单分类！";
            return s;
        }//管理主体
    }
}
