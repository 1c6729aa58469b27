namespace sydania.Web.Controls.Rest.Bulletin
{
    public partial class Default
    {
        protected System.Web.UI.WebControls.Label lblZoneName;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestBulletinClassID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidNewDays;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleLimit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ulRestBulletin;
    }
}
