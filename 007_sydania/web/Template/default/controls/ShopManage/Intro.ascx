<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_Intro" %>
<asp:Label ID="restId" runat="server" />
<div id="rest" runat="server"></div>
