<%@ Control Language="C#" Inherits="sydania.Web.Controls.Member.UserRegister" %>
<asp:Label ID="lblRest" runat="server" />
<input type="hidden" id="back_url" runat="server" />
