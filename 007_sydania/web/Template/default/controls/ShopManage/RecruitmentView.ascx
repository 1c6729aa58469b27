<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_RecruitmentView" %>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidBulletinID" runat="server" />
<asp:HiddenField ID="hidTitleLimit" runat="server" Value="30" />
<asp:HiddenField ID="hidNewDays" runat="server" Value="7" />
<h3><asp:Literal ID="classimg" runat="server" /><asp:Label ID="lblTitle" runat="server" /> <asp:Label ID="lblSign" runat="server" /></h3>
<div>发布人：<asp:Label ID="lblUserName" runat="server" />　发布日期：<asp:Label ID="lblPostTime" runat="server" />　有效期：<asp:Label ID="lblStartTime" runat="server" /> 至 <asp:Label ID="lblEndTime" runat="server" /></div>
<div><asp:Label ID="lblContent" runat="server" /></div>
<h3>其他招聘信息</h3>
<ul id="ulRestBulletin" runat="server"></ul>
