/*
 * Page for editing a restaurant's service style and card image, whose Page_Load is empty, so its
 * markup does the work.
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
    /// 酒店信息修改，2为服务方式、酒店卡片图片
    /// </summary>
    public partial class RestUpdate2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
