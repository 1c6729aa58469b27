public partial class Controls_Shop_RestStyle
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divRestStyle;
    protected System.Web.UI.WebControls.DropDownList ddlRestStyle;
}
