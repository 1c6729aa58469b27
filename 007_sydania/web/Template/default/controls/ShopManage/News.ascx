<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_News" %>
<input type="hidden" id="hidTitleLimit" runat="server" value="30" />
<h3>本店新闻</h3>
<ul id="ulRestBulletin" runat="server"></ul>
<asp:Label ID="lblMsg" runat="server" Visible="false" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" SelfURL="/Shop/News.aspx?restID={1}&amp;NewsClassID={2}&amp;PageNo={0}" />
