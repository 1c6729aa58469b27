/*
 * Shows one restaurant style on first load. Page_Load reads restStyleID from the request, with 0
 * when it is absent. loadPage then asks the RestStyle business object for that style with State 1
 * and writes its name and HTML-decoded note into two divs. When nothing comes back, it calls the
 * site's location helper with a "Sorry, no such style" message and the root path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Model;
using sydania.BLL;
using sydania.Utility;
namespace sydania.Controls.Rest
{
    public partial class RestStyleShow : System.Web.UI.UserControl
    {
        public int RestID = 0;
        public int RestStyleID = 0;
        SydaniaClass dc = new SydaniaClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                RestStyleID = Global.RequestInt("restStyleID", 0);
                loadPage();
            }
        }
        public void loadPage()
        {
            RestStyle rs = new RestStyle();
            RestStyleInfo rsInfo =new RestStyleInfo();
            rsInfo.RestStyleID = RestStyleID;
            rsInfo.State = 1;
            rsInfo = rs.GetInfo(rsInfo);
            if (rsInfo != null)            
            {
                divName.InnerHtml = rsInfo.Name;
                divNote.InnerHtml = Global.HtmlDecode(rsInfo.Note);
            }
            else
            {
                dc.location("对不起，没有此样式！", "/");
            }
        }
    }
}
