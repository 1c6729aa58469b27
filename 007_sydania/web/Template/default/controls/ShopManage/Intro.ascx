<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_Intro" %>
<asp:Label ID="restId" runat="server" Visible="false" />
<h3>本店简介</h3>
<div id="rest" runat="server"></div>
