/*
 * News page code-behind declaring only the RestManage_NewsTemplate1 control; its empty Page_Load
 * leaves all behavior to that control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 新闻编辑页面
    /// </summary>
    public partial class RestManage_NewsTemplate : System.Web.UI.Page
    {
        protected Controls_Rest_Manage_RestManage_NewsTemplate RestManage_NewsTemplate1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
