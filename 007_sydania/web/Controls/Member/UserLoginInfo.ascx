<%@ Control Language="C#" Inherits="Controls_Member_UserLoginInfo" %>
<table id="tblLogined" runat="server"></table>
<table id="tblLogin" runat="server"></table>
<span id="lblNickName" runat="server"></span>
<div id="Top_UserRate" runat="server"></div>
<span id="lblIntegralExpendValue" runat="server"></span>
<span id="LblIntegralSpreadValue" runat="server"></span>
<span id="spanChatNewCount" runat="server"></span>
<a id="UserInfo_LogoutLink" runat="server"></a>
<input type="text" id="UserInfo_tbEmail" runat="server" />
