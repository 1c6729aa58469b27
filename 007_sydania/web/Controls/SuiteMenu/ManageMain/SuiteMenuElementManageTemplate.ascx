<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuElementManageTemplate" %>
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblRestID" runat="server" />
