public partial class adminweb_Building_AreaManage
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divList;
}
