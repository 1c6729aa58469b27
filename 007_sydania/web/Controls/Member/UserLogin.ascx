<%@ Control Language="C#" Inherits="sydania.Web.Controls.Member.UserLogin" %>
<input type="text" id="tbxEmail" runat="server" />
<input type="hidden" id="hdBackUrl" runat="server" />
