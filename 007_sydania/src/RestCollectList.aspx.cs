/*
 * Page that redirects every direct request to the site root. It also offers GetList as an Ajax
 * method that returns one page of the current user's collected restaurants.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Model;

public partial class Rest_Manage_RestCollectList : System.Web.UI.Page {

    sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
    sydania.BLL.UserRestCollect objCollect = new sydania.BLL.UserRestCollect();
    /// <summary>
    /// Redirect with endResponse true stops the request here, so the page itself never renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        Response.Redirect("/", true);
    }

    [Ajax.AjaxMethod]
    public UserRestCollectListInfo GetList(int State, int PageIndex, int PageSize) {
        // State, page index and page size come from the caller, but the user id always comes from
        // duser.getUserID().
        UserRestCollectParamsInfo info = new UserRestCollectParamsInfo();
        info.State = State;
        info.UserId = duser.getUserID();
        info.PageIndex = PageIndex;
        info.PageSize = PageSize;
        return objCollect.GetList(info);
    }
}
