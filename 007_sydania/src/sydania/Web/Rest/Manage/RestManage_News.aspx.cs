/*
 * News editing page whose code-behind holds only the RestManage_News1 control field; Page_Load is
 * empty, so the work is left to that control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL.admin;
using System.Data.SqlClient;


namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 新闻编辑页面
    /// </summary>
    public partial class RestManage_News : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Rest.Manage.RestManage_News RestManage_News1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
