public partial class Rest_Member_MemberSimpleInfo
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfo;
}
