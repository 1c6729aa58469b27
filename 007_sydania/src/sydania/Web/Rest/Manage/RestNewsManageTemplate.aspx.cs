/*
 * News template page declaring its head and RestNewsManageTemplate1 control; Page_Load is empty
 * and adds nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 新闻编辑页面
    /// </summary>
    public partial class RestNewsManageTemplate : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected sydania.Web.Controls.Rest.Manage.RestNewsManageTemplate RestNewsManageTemplate1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
