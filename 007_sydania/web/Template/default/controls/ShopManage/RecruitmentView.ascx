<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_RecruitmentView" %>
<asp:Literal ID="classimg" runat="server" />
<asp:Label ID="lblTitle" runat="server" />
<asp:Label ID="lblPostTime" runat="server" />
<asp:Label ID="lblUserName" runat="server" />
<asp:Label ID="lblStartTime" runat="server" />
<asp:Label ID="lblEndTime" runat="server" />
<asp:Label ID="lblSign" runat="server" />
<asp:Label ID="lblContent" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidBulletinID" runat="server" />
<asp:HiddenField ID="hidTitleLimit" runat="server" />
<asp:HiddenField ID="hidNewDays" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
