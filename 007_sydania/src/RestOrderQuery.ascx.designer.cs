public partial class Controls_Rest_Manage_RestOrderQuery
{
    protected System.Web.UI.HtmlControls.HtmlInputText tbDate;
    protected System.Web.UI.WebControls.DropDownList ddlMonth;
    protected System.Web.UI.WebControls.DropDownList ddlRest;
}
