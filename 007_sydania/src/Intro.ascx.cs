/*
 * Shows a shop's introduction. Page_Load reads restId from the query string (0 when absent) into
 * the restId label, and GetrestInfo parses it back to load the shop. GetrestInfo writes the shop's
 * Note into the rest element as raw HTML, or a placeholder message when the Note is empty. The
 * page title is then set from the shop name, which means the shop record is read a second time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL;

using sydania.Utility;
public class Template_Default_Controls_ShopManage_Intro : System.Web.UI.UserControl
{
    private Label restId;
    private HtmlGenericControl rest;
    protected void Page_Load(object sender, EventArgs e)
    {
        restId = (Label)this.FindControl("restId");
        rest = (HtmlGenericControl)this.FindControl("rest");
        // The label serves as the only store of the shop ID, which both the method below and the
        // title lookup parse back.
        restId.Text = Global.RequestInt("restId", 0).ToString();
        GetrestInfo();
        sydania.BLL.Rest restManage = new sydania.BLL.Rest();
        RestInfo restInfo = restManage.GetInfo(int.Parse(restId.Text));
        this.Page.Title = "本店简介 - " + restInfo.Name + new sydania.BLL.SydaniaClass().getTitle();
    }

    sydania.BLL.Rest _Rest = new sydania.BLL.Rest();
    private void GetrestInfo()
    {
        RestInfo reinfo = new RestInfo();
        // The ID is trimmed before parsing; because it came from RequestInt it is always numeric.
        reinfo = _Rest.GetInfo(int.Parse(restId.Text.Trim()));
        // Both tests compare against the empty string, so a null Note takes the else branch.
        if (reinfo.Note == "" || "".Equals(reinfo.Note))
        {
            // Placeholder text telling the visitor that the shop has no introduction yet.
            rest.InnerHtml = "<div style='margin-left:280px;margin-top:15px; font-size:14px; color:#666'>本店暂无简介！</div>";
        }
        else
        {
            rest.InnerHtml = reinfo.Note;
        }
    }
}
