<%@ Control Language="C#" Inherits="Controls_Private_MyOrder" %>
<div id="OrderList" runat="server"></div>
