public partial class Controls_Member_UserLoginInfo
{
    protected System.Web.UI.HtmlControls.HtmlTable tblLogined;
    protected System.Web.UI.HtmlControls.HtmlTable tblLogin;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblNickName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Top_UserRate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblIntegralExpendValue;
    protected System.Web.UI.HtmlControls.HtmlGenericControl LblIntegralSpreadValue;
    protected System.Web.UI.HtmlControls.HtmlGenericControl spanChatNewCount;
    protected System.Web.UI.HtmlControls.HtmlAnchor UserInfo_LogoutLink;
    protected System.Web.UI.HtmlControls.HtmlInputText UserInfo_tbEmail;
}
