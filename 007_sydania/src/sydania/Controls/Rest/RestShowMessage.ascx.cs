/*
 * Page_Load calls loadData on every request, postbacks included, inside a catch that swallows any
 * exception. loadData has an empty body, so the control adds no data of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;

namespace sydania.Controls.Rest
{
    public partial class RestShowMessage : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                loadData();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 数据绑定
        /// </summary>
        private void loadData()
        {

        }
    }
}
