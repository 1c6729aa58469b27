/*
 * Shows a restaurant's menu filtered by menu class, keyword and sort order, with paging. On first
 * load, loadData takes restID and classID from the query string. loadMenuClass binds the class
 * list and may pick the first class, and loadMenu fetches and binds one page of dishes. The sort,
 * search and pager events rerun loadMenu using the IDs held in lblRestID and lblClassID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Rest
{
    public partial class ShowMenuSunCtrl : System.Web.UI.UserControl
    {        
        protected void Page_Load(object sender, EventArgs e)
        {
            loadData();
        }

        private void loadData()
        {
            if (!this.Page.IsPostBack)
            {
                lblRestID.Text = Request.QueryString["restID"];
                lblClassID.Text = Request.QueryString["classID"];
                // An empty classID falls back to the value in the classID hidden field.
                if (lblClassID.Text == "")
                {
                    lblClassID.Text = classID.Value;
                }
                classID.Value = lblClassID.Text;
                loadMenuClass();
                loadMenu();
                // Stored again because loadMenuClass may have replaced a class ID of "0" with the
                // first class.
                classID.Value = lblClassID.Text;
            }
        }

        private void loadMenuClass()
        {
            MenuClass mc = new MenuClass();
            MenuClassInfo mcInfo = new MenuClassInfo();
            mcInfo.RestId = int.Parse(lblRestID.Text);
            System.Data.DataTable dt = mc.GetTable(mcInfo);
            dltMenuClass.DataSource = dt;
            dltMenuClass.DataBind();
            // When the class ID is "0" and class rows exist, the first column of the first row
            // becomes the current class.
            if (dt != null)
                if (dt.Rows.Count > 0 && lblClassID.Text == "0")
                    lblClassID.Text = dt.Rows[0][0].ToString();
        }

        private void loadMenu()
        {            
            MenuTable mt = new MenuTable();
            MenuTableInfo mtInfo = new MenuTableInfo();
            
            // Single quotes in the keyword are swapped for double quotes before the query.
            DataTableData dt = mt.GetPageData(int.Parse(lblRestID.Text), int.Parse(lblClassID.Text), tbKeyWord.Text.Trim().Replace("'", "\""), int.Parse(ddlSort.SelectedValue), MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            DataColumn dcOID = new DataColumn("OID", System.Type.GetType("System.Int16"));
            dt.Data.Columns.Add(dcOID);
            // OID holds each row's zero-based position on the page, and each note is HTML-decoded
            // before binding.
            for (int i = 0; i < dt.Data.Rows.Count; i++)
            {
                dt.Data.Rows[i]["OID"] = i;
                dt.Data.Rows[i]["note"] = Server.HtmlDecode(dt.Data.Rows[i]["note"].ToString());
            }
            menuList.DataSource = dt.Data;
            menuList.DataBind();

            int quantity = menuList.Items.Count;
            for (int i = 0; i < quantity; i++)
            {
                TextBox tbAmount = (TextBox)menuList.Items[i].FindControl("tbAmount");
                // The amount boxes are renamed M0, M1 and so on, in item order.
                tbAmount.ID = "M" + i;        
            }
        }

        protected void ddlSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadMenu();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            loadMenu();
        }

        protected void MyPageControl1_ChangePageClick(object sender, EventArgs e)
        {
            loadMenu();
        }
    }
}
