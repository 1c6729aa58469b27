public partial class Controls_Member_UserInfoUpdate
{
    protected System.Web.UI.WebControls.Label lblRegIntegral;
    protected System.Web.UI.WebControls.Label lblNickName;
}
