public partial class Controls_User_UserModifyFriendTarget
{
    protected System.Web.UI.WebControls.CheckBoxList cblFriendTarget;
}
