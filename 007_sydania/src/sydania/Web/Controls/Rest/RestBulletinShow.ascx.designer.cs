namespace sydania.Web.Controls.Rest
{
    public partial class RestBulletinShow
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidBulletinID;
        protected System.Web.UI.WebControls.HyperLink hLnkRest;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleLimit;
        protected System.Web.UI.WebControls.Label lblTitle1;
        protected System.Web.UI.WebControls.Label lblPostTime;
        protected System.Web.UI.WebControls.Label lblContent;
        protected System.Web.UI.WebControls.Image img;
        protected System.Web.UI.WebControls.Label lblStartTime;
        protected System.Web.UI.WebControls.Label lblEndTime;
        protected System.Web.UI.WebControls.HyperLink hLnkBulletin;
        protected System.Web.UI.WebControls.HyperLink hLnkBulletinClass;
        protected System.Web.UI.WebControls.Label lblSign;
        protected System.Web.UI.WebControls.Label lblTimeSpan;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spTimeSpan;
    }
}
