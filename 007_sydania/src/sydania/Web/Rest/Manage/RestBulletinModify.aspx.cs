using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Web.Controls.Rest.Manage;
using sydania.Model;
using sydania.BLL;
using sydania.Utility;

namespace sydania.Web.Rest.Manage
{
    /// <summary>
    /// 公告修改
    /// </summary>
    public partial class RestBulletinModify : System.Web.UI.Page
    {
        #region 页面加载事件
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
