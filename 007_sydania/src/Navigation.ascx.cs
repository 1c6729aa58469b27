/*
 * Builds a shop's navigation bar from the restId query value. Page_Load reads the id first,
 * because BindLinks and GetComments both use it. SetCurrentLink then marks the link for the
 * current page with the "selected" class. BindLinks puts the id into every link's address, and
 * GetComments looks up comments for the shop on today's date.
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

public partial class Controls_Shop_Navigation : System.Web.UI.UserControl
{
    /// <summary>
    /// 餐厅ID
    /// </summary>
    public int restId = 0;

    private ShopComments _objShop = new ShopComments();

    protected void Page_Load(object sender, EventArgs e)
    {
        // int.Parse throws if the text returned for restId is not a valid integer, so a malformed
        // query value fails the whole control.
        restId = int.Parse(sydania.Utility.Global.RequestInt("restId"));
        SetCurrentLink();
        BindLinks();
        GetComments();
    }

    /// <summary>
    /// 设置当前链接样式
    /// </summary>
    void SetCurrentLink()
    {
        string rawUrl = Request.Path;

        // "/shop/NewsView.aspx" gives "NewsView.aspx", which is lowered to "newsview.aspx". If
        // there is no slash, LastIndexOf returns -1, so the start index is 0 and the whole path is
        // kept.
        string pagename = rawUrl.Substring(rawUrl.LastIndexOf('/') + 1);//获得的是下面的结果：pagename.aspx
        pagename = pagename.ToLower();

        const string selectedCss = "selected";

        // Each detail page ("...view.aspx") lights up the same link as its list page.
        // "comments.aspx" matches but marks nothing. Any other page leaves every link without the
        // class.
        switch (pagename)
        {
            case "default.aspx":
                lnkDefault.Attributes["class"] = selectedCss;
                break;
            case "intro.aspx":
                lnkIntro.Attributes["class"] = selectedCss;
                break;
            case "bulletin.aspx":
            case "bulletinview.aspx":
                lnkBulletin.Attributes["class"] = selectedCss;
                break;
            case "news.aspx":
            case "newsview.aspx":
                lnkNews.Attributes["class"] = selectedCss;
                break;
            case "recruitment.aspx":
            case "recruitmentview.aspx":
                lnkRecruitment.Attributes["class"] = selectedCss;
                break;
            case "comments.aspx":
                break;

        }
    }

    /// <summary>
    /// 绑定链接
    /// </summary>
    void BindLinks()
    {
        // Each link's markup address must contain the literal "{RestId}". A link without it is
        // left unchanged, with no error.
        lnkDefault.HRef = lnkDefault.HRef.Replace("{RestId}", restId.ToString());
        lnkIntro.HRef = lnkIntro.HRef.Replace("{RestId}", restId.ToString());
        lnkBulletin.HRef = lnkBulletin.HRef.Replace("{RestId}", restId.ToString());
        lnkNews.HRef = lnkNews.HRef.Replace("{RestId}", restId.ToString());
        lnkRecruitment.HRef = lnkRecruitment.HRef.Replace("{RestId}", restId.ToString());
    }

    void GetComments()
    {
        // Today's date as zero-padded year-month-day text is the key passed with restId to the
        // comment lookup.
        string recordDate = System.DateTime.Now.ToString("yyyy-MM-dd");
        int restEvaluate = _objShop.GetShopComments(restId, recordDate);
    }
}
