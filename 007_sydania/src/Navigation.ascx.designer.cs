public partial class Controls_Shop_Navigation
{
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkDefault;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkIntro;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkBulletin;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkNews;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnkRecruitment;
}
