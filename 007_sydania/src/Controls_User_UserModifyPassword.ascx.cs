public partial class Controls_User_UserModifyPassword : System.Web.UI.UserControl
{
}
