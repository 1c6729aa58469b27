namespace sydania.Web.Controls.Rest
{
    public partial class RestBulletinList
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.HtmlControls.HtmlAnchor hLnkMore;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidLimit;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidNewDays;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleLimit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ulRestBulletin;
    }
}
