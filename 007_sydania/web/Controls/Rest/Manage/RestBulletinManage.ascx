<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestBulletinManage" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:DropDownList ID="ddlClass" runat="server" />
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
