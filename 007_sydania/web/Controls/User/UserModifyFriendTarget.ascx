<%@ Control Language="C#" Inherits="Controls_User_UserModifyFriendTarget" %>
<h2>交友目标</h2>
<asp:CheckBoxList ID="cblFriendTarget" runat="server" RepeatDirection="Horizontal" />
<p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存交友目标" /></p>
