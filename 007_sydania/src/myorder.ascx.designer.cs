public partial class Controls_Private_MyOrder
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl OrderList;
}
