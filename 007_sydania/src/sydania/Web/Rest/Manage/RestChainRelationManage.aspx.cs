/*
 * On every request Page_Load redirects to /rest/manage/ServiceMain.aspx; the one-argument
 * Response.Redirect ends the response, so this page never renders its RestChainRelationManage1
 * control.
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
    /// 建立餐厅连锁关系页面
    /// </summary>
    public partial class RestChainRelationManage : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Rest.Manage.RestChainRelationManage RestChainRelationManage1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("/rest/manage/ServiceMain.aspx");
        }
    }
}
