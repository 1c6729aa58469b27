namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageGuide
    {
        protected global::System.Web.UI.WebControls.HyperLink hLnk1;
        protected global::System.Web.UI.WebControls.HyperLink hLnk2;
        protected global::System.Web.UI.WebControls.HyperLink hLnkDeliverArea;
        protected global::System.Web.UI.WebControls.HyperLink hLnk3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGuide;
    }
}
