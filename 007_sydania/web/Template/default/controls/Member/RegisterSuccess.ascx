<%@ Control Language="C#" Inherits="Controls_Member_RegisterSuccess" %>
<div id="commendRest" runat="server"></div>
<asp:Label ID="lblNickName" runat="server" />
<asp:Label ID="lblRegIntegral" runat="server" />
<asp:Label ID="lblRest" runat="server" />
