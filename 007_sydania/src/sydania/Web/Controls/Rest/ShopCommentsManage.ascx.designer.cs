namespace sydania.Web.Controls.Rest
{
    public partial class ShopCommentsManage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidRestID;
        protected System.Web.UI.WebControls.DropDownList ddlAuditing;
        protected System.Web.UI.WebControls.Label lblRestName;
    }
}
