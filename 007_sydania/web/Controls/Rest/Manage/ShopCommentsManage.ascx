<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.ShopCommentsManage" %>
<input type="hidden" id="hidRestID" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
<a id="lnkCommentsAdd" runat="server"></a>
<asp:DropDownList ID="ddlAuditing" runat="server" />
