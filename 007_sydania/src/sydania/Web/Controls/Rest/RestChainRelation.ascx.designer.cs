namespace sydania.Web.Controls.Rest
{
    public partial class RestChainRelation
    {
        protected System.Web.UI.WebControls.DataList dlt;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidLimit;
        protected System.Web.UI.WebControls.HyperLink hLnkMoreRelation;
    }
}
