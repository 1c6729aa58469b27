<%@ Control Language="C#" Inherits="Controls_Member_DefaultUserLogin" %>
<div id="UserLogout" runat="server"></div>
<span id="lblNickName" runat="server"></span>
<div id="UserLogin" runat="server"></div>
