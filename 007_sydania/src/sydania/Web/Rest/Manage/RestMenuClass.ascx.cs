/*
 * Page for managing set-menu types whose Page_Load is empty, so all behaviour comes from its
 * markup and the base Page class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 套餐类型管理
    /// </summary>
    public partial class RestMenuClass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    
    }
}
