namespace sydania.Web.Controls.Rest.Manage
{
    public partial class ShopCommentsManage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkCommentsAdd;
        protected System.Web.UI.WebControls.DropDownList ddlAuditing;
    }
}
