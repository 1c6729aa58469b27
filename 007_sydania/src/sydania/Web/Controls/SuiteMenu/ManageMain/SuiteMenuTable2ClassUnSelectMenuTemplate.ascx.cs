/*
 * Renders one page of a shop's menu rows into the selMenuUnSelect list with a pager. Each load
 * checks login, reads pageNo, restID and classID from the query string, runs CheckManger on
 * restID, then binds.
 */
using System;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    public partial class SuiteMenuTable2ClassUnSelectMenuTemplate : System.Web.UI.UserControl
    {
        public int pageNo = 1;
        public int restID = 0;
        public int classID = 0;
        private sydaniaUser du = new sydaniaUser();
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            pageNo = Global.RequestInt("pageNo", 1);
            restID =int.Parse( Global.RequestInt("restID"));
            classID = Global.RequestInt("classID", 0);
            sydania.BLL.Rest r = new sydania.BLL.Rest();
            r.CheckManger(restID);

            dataGridDatabind();
        }


        private void dataGridDatabind()
        {
            MyPageControl1.CurrentPageIndex = pageNo;

            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
            // Page size and index come from MyPageControl1, so the pager settings decide which
            // rows are fetched.
            DataTableData data = sm.SuiteMenuTableGet(restID, classID, 0,MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);

            
            this.selMenuUnSelect.DataSource = data.Data;
            this.selMenuUnSelect.DataTextField = "name";
            this.selMenuUnSelect.DataValueField = "id";
            this.selMenuUnSelect.DataBind();
           

            if (data.Data != null)
            {
                MyPageControl1.TotalRecord = data.RecordCount;
            }
            // TotalRecord is set only when rows came back; a total of 0 hides the pager.
            if (MyPageControl1.TotalRecord == 0)
            {
                MyPageControl1.Visible = false;
            }
        }
    }

}
