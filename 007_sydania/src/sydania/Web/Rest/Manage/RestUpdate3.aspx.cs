/*
 * Page for the fourth step of joining the site, whose code-behind declares only the RestUpdate3_1
 * control; Page_Load is empty, so all step logic sits in that control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Model;
using sydania.Utility;
using sydania.BLL;
using sydania.BLL.admin;
using Brettle.Web.NeatUpload;


namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 会员加入本站页面（第四步）
    /// </summary>
    public partial class RestUpdate3 : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Rest.Manage.RestUpdate3 RestUpdate3_1;

        protected void Page_Load(object sender, EventArgs e)
        {
           

            


        }
      
    }
}
