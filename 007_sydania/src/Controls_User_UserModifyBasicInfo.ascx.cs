public partial class Controls_User_UserModifyBasicInfo : System.Web.UI.UserControl
{
}
