<%@ Control Language="C#" Inherits="Controls_Member_UserInfoUpdate" %>
<asp:Label ID="lblRegIntegral" runat="server" />
<asp:Label ID="lblNickName" runat="server" />
