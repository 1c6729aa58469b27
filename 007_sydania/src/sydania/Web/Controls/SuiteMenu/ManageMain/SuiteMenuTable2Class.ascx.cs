/*
 * Backs the page where a shop manager links menu items to a suite-menu class. On the first request
 * Page_Load stores restID, runs CheckManger and shows the shop name. Script then uses the AjaxPro
 * methods to list the shop's classes and menu rows, and to add or remove menu IDs for a class.
 * Each method returns null when the caller does not manage the shop involved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using sydania.Model;
using sydania.BLL;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTable2Class : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuTable2Class));
            if (!Page.IsPostBack)
            {
                hidRestID.Value = Global.RequestInt("restID");
                sydania.BLL.Rest r=new sydania.BLL.Rest();
                r.CheckManger(int.Parse(hidRestID.Value));
                sydania.Model.RestInfo i = new sydania.Model.RestInfo();
                i = r.GetInfo(int.Parse(hidRestID.Value));
                this.lblRestName.Text = i.Name;
            }
        }

        [AjaxPro.AjaxMethod()]
        public IList<sydania.Model.SuiteMenuClassInfo> SuiteMenuClassGet(int restID)
        {
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            // The caller-supplied restID is checked directly, since both lists are read by shop.
            if (!rest.IsManager(restID)) { return null; }


            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            IList<sydania.Model.SuiteMenuClassInfo> list = sm.SuiteMenuClassGet(restID);
            return list;
        }

        [AjaxPro.AjaxMethod()]
        public IList<sydania.Model.SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID)
        {
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            if (!rest.IsManager(restID)) { return null; }


            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            // The class filter and a fixed third argument of 0 go to SuiteMenuTableGet; the list
            // is returned as the BLL builds it.
            IList<sydania.Model.SuiteMenuTableInfo> list = sm.SuiteMenuTableGet(restID, classID,0);
            return list;
        }

        [AjaxPro.AjaxMethod()]
        public string SuiteMenuListAdd(int classID, string menuIDS)
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            // The class is loaded first so the permission check uses the shop that owns it, not a
            // shop the caller names.
            sydania.Model.SuiteMenuClassInfo smClassInfo=sm.SuiteMenuClassInfoGet(classID);
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            if (!rest.IsManager(smClassInfo.RestID)) { return null; }

            sydania.Model.SuiteMenuListInfo smListInfo = new sydania.Model.SuiteMenuListInfo();
            smListInfo.ClassId = classID;
            smListInfo.MenuIDS = menuIDS;

            // menuIDS reaches the BLL as the same text it arrived in, and the BLL result goes back
            // as its ToString text.
            return  sm.SuiteMenuListAdd(smListInfo).ToString();
        }

        [AjaxPro.AjaxMethod()]
        public string SuiteMenuListDelete(int classID, string menuIDS)
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            sydania.Model.SuiteMenuClassInfo smClassInfo = sm.SuiteMenuClassInfoGet(classID);
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            // Same ownership check as SuiteMenuListAdd, here before calling SuiteMenuListDelete.
            if (!rest.IsManager(smClassInfo.RestID)) { return null; }

            sydania.Model.SuiteMenuListInfo smListInfo = new sydania.Model.SuiteMenuListInfo();
            smListInfo.ClassId = classID;
            smListInfo.MenuIDS = menuIDS;

            return sm.SuiteMenuListDelete(smListInfo).ToString();
        }
    }
}
