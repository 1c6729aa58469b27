<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTableTemplate" %>
<asp:Repeater ID="rptRestMenu" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
