<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestRecruitmentManage" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:DropDownList ID="ddlClass" runat="server" />
