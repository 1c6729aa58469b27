namespace sydania.Web.Controls.Rest
{
    public partial class RestBulletin
    {
        protected System.Web.UI.WebControls.HyperLink hLnkBulletinClass;
        protected System.Web.UI.WebControls.HyperLink hlnkRestName;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.HyperLink hLnkBulletin;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divBulletinClass;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidNewDays;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleLimit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ulRestBulletin;
    }
}
