<%@ Control Language="C#" Inherits="Controls_User_UserAddressList" %>
<div id="divAddressList" runat="server"></div>
