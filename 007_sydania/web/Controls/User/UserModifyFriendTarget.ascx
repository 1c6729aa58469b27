<%@ Control Language="C#" Inherits="Controls_User_UserModifyFriendTarget" %>
<asp:CheckBoxList ID="cblFriendTarget" runat="server" />
