public partial class Controls_Shop_SimpleTop
{
    protected System.Web.UI.WebControls.Label lblRestID;
    protected System.Web.UI.WebControls.Label OrderCount;
    protected System.Web.UI.WebControls.Label Limit;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidNewDays;
    protected System.Web.UI.WebControls.Label titleLimit;
    protected System.Web.UI.WebControls.Label RestName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TopNotice;
}
