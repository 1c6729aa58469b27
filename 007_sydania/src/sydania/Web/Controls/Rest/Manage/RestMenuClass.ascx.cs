/*
 * A user control that manages one restaurant's menu categories. On first load it stores the restID
 * query value in lblRestID, stops the response unless the current user manages that restaurant,
 * and binds the categories. Grid commands delete a category, move it up or down, or load it into
 * the edit form, each found by the id in the row's first cell. btnSubmit saves the form through
 * MenuClass.AddInfo, with lblID carrying the id being edited. Every change rebinds the grid so it
 * shows the stored state and order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestMenuClass : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        SydaniaClass dc = new SydaniaClass();
        sydania.BLL.Rest rest = new sydania.BLL.Rest();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // lblRestID keeps the restaurant id across postbacks; the later handlers read it
                // from there.
                lblRestID.Text = Global.RequestInt("restID");
                if (!rest.IsManager(int.Parse(lblRestID.Text)))
                {
                    Response.Write("加载错误!");
                    // Response.End stops the page here, so the grid is never bound for a
                    // restaurant the user does not manage.
                    Response.End();
                }

                dataGridDatabind();
            }
        }

        private void dataGridDatabind()
        {
            MenuClass menuClass = new MenuClass();
            MenuClassInfo menuClassInfo = new MenuClassInfo();
            menuClassInfo.RestId = int.Parse(lblRestID.Text);
            menuClassInfo.UserId = du.getUserID();

            DataTable dt = menuClass.GetTable(menuClassInfo);
            dataGrid.DataSource = dt;
            dataGrid.DataBind();
        }

        protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemIndex >= 0)
            {
                LinkButton lnkButton = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
                lnkButton.Attributes.Add("onclick", "if(!confirm('确定要删除该菜类别吗？')) return false;");
            }
        }

        protected void dataGrid_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // The grid returns to its first page before rebinding, since the delete may shorten
            // the list.
            dataGrid.CurrentPageIndex = 0;
            MenuClass menuClass = new MenuClass();
            MenuClassInfo menuClassInfo = new MenuClassInfo();
            // The first cell of the row holds the category id as text.
            menuClassInfo.MenuClassId = int.Parse(e.Item.Cells[0].Text);

            menuClass.Manage(menuClassInfo, "delete");
            dataGridDatabind();
        }

        protected void dataGrid_EditCommand(object source, DataGridCommandEventArgs e)
        {
            MenuClass menuClass = new MenuClass();
            MenuClassInfo menuClassInfo = new MenuClassInfo();
            menuClassInfo.MenuClassId = int.Parse(e.Item.Cells[0].Text);

            // GetInfo returns the stored category. Its id goes into lblID so the next submit
            // carries that id.
            menuClassInfo = menuClass.GetInfo(menuClassInfo);

            lblID.Text = menuClassInfo.MenuClassId.ToString();
            txtName.Text = menuClassInfo.Name;
            txtRemark.Text = menuClassInfo.Note;

            btnCancel.Visible = true;
            btnSubmit.Text = " 修改 ";
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            int ID = int.Parse(lblID.Text);
            // These quote-replaced values are used only for the length check. The saved values
            // come from the raw text passed through replaceBadStr.
            string name = txtName.Text.Trim().Replace("'", "\"");
            string remark = txtRemark.Text.Trim().Replace("'", "\"");

            // A name of one character or none is ignored without any message. For example, "A" is
            // not saved.
            if (name.Length > 1)
            {
                MenuClassInfo menuClassInfo = new MenuClassInfo();
                MenuClass menuClass = new MenuClass();
                menuClassInfo.MenuClassId = ID;
                menuClassInfo.Name = dc.replaceBadStr(txtName.Text.Trim());  //检查危险字符
                menuClassInfo.Note = dc.replaceBadStr(txtRemark.Text.Trim());
                menuClassInfo.RestId = int.Parse(lblRestID.Text);

                // The same call handles adding and changing a category; MenuClassId carries
                // lblID's value.
                menuClass.AddInfo(menuClassInfo);

                // After saving, the form is cleared and the button shows the add label again.
                btnCancel.Visible = false;
                btnSubmit.Text = " 增加 ";
                txtName.Text = "";
                txtRemark.Text = "";
                dataGridDatabind();
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Visible = false;
            btnSubmit.Text = " 增加 ";
            // Cancel returns the form to its add state and resets lblID to 0.
            lblID.Text = "0";
            txtName.Text = "";
            txtRemark.Text = "";
        }

        protected void dataGrid_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            MenuClass menuClass = new MenuClass();
            MenuClassInfo menuClassInfo = new MenuClassInfo();
            // Only orderUp and orderDown are handled here. Any other command name does nothing in
            // this handler.
            if (e.CommandName == "orderUp")
            {
                menuClassInfo.MenuClassId = int.Parse(e.Item.Cells[0].Text);

                menuClass.Manage(menuClassInfo, "orderUp");
                dataGridDatabind();
            }
            else if (e.CommandName == "orderDown")
            {
                menuClassInfo.MenuClassId = int.Parse(e.Item.Cells[0].Text);

                menuClass.Manage(menuClassInfo, "orderDown");
                dataGridDatabind();
            }
        }
    }
}
