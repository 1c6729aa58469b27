/*
 * Bulletin add page whose class declares its head, form and RestBulletinAdd1 control fields; the
 * empty Page_Load adds no behavior of its own.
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
    /// 餐厅公告添加页面
    /// </summary>
    public partial class RestBulletinAdd : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected sydania.Web.Controls.Rest.Manage.RestBulletinAdd RestBulletinAdd1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
