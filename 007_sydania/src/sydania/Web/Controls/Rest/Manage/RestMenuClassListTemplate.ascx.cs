/*
 * Shows the menu classes of one restaurant in a repeater, adding a row number and a readable
 * reserve flag to each row. Page_Load copies restID from the query string into a label, checks
 * login and that the user manages that restaurant, and then binds the list. repMenuClassBind reads
 * the restaurant id back from that label's text.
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
namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 菜单管理----菜类列表
    /// </summary>
    public class RestMenuClassListTemplate : System.Web.UI.UserControl
    {
        protected Repeater repMenuClass;
        protected Label lblRestID;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        private sydaniaUser du = new sydaniaUser();
        private SydaniaClass dc = new SydaniaClass();
        private sydania.BLL.Rest rest = new sydania.BLL.Rest();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblRestID.Text = Request.QueryString["restID"];
            }
            catch
            {
                dc.Location("错误!");
            }
            du.checkLogin();
            // int.Parse throws when restID is absent or is not a number.
            rest.CheckManger(int.Parse(lblRestID.Text));
            repMenuClassBind();
        }
        /// <summary>
        /// 绑定菜类
        /// </summary>
        private void repMenuClassBind()
        {
            MenuClass mc = new MenuClass();
            MenuClassInfo info = new MenuClassInfo();
            info.RestId = int.Parse(lblRestID.Text);
            info.UserId = du.getUserID();
            info.IsDeliver = -1;
            info.IsReserve = -1;
            DataTable dt = mc.GetTable(info);
            // The two display columns are added to the table that GetTable returns, so the
            // template can bind num and reserveName like stored fields.
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("num", typeof(Int32)));
                dt.Columns.Add(new DataColumn("reserveName", typeof(string)));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // num is 1-based, so the third row gets 3. reserveName is set only when
                    // isReserve is 0 or 1; any other value leaves it empty.
                    dt.Rows[i]["num"] = Convert.ToString(i + 1);
                    if (Convert.ToInt32(dt.Rows[i]["isReserve"]) == 0)
                        dt.Rows[i]["reserveName"] = "不可以";
                    else if (Convert.ToInt32(dt.Rows[i]["isReserve"]) == 1)
                        dt.Rows[i]["reserveName"] = "可以";
                }
            }
            repMenuClass.DataSource = dt;
            repMenuClass.DataBind();

        }
    }
}
