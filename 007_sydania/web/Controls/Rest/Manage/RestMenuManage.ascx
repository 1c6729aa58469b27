<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuManage" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:DropDownList ID="ddlMenuClass" runat="server" />
