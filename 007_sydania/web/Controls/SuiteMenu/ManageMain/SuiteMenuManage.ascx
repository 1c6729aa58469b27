<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuManage" %>
<asp:HiddenField ID="hidRestID" runat="server" />
