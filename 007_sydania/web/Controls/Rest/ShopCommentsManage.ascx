<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsManage" %>
<input type="hidden" id="hidRestID" runat="server" />
<asp:DropDownList ID="ddlAuditing" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
