<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_Recruitment" %>
<input type="hidden" id="hidTitleLimit" runat="server" value="30" />
<h3>招聘信息</h3>
<ul id="ulRestBulletin" runat="server"></ul>
<asp:Label ID="lblMsg" runat="server" Visible="false" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" SelfURL="/Shop/Recruitment.aspx?restID={1}&amp;NewsClassID={2}&amp;PageNo={0}" />
