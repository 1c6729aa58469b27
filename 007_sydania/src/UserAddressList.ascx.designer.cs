public partial class Controls_User_UserAddressList
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divAddressList;
}
