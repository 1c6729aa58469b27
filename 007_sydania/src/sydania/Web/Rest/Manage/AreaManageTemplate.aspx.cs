/*
 * Area management page whose code-behind only declares the AreaManageTemplate1 control; Page_Load
 * is empty, so all behavior lives in that control.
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
    /// 商区管理页面
    /// </summary>
    public partial class AreaManageTemplate : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Rest.Manage.AreaManageTemplate AreaManageTemplate1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

       
    }
}
