<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletinShow" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidBulletinID" runat="server" />
<asp:HyperLink ID="hLnkRest" runat="server" />
<asp:Label ID="lblTitle" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" />
<asp:Label ID="lblTitle1" runat="server" />
<asp:Label ID="lblPostTime" runat="server" />
<asp:Label ID="lblContent" runat="server" />
<asp:Image ID="img" runat="server" />
<asp:Label ID="lblStartTime" runat="server" />
<asp:Label ID="lblEndTime" runat="server" />
<asp:HyperLink ID="hLnkBulletin" runat="server" />
<asp:HyperLink ID="hLnkBulletinClass" runat="server" />
<asp:Label ID="lblSign" runat="server" />
<asp:Label ID="lblTimeSpan" runat="server" />
<span id="spTimeSpan" runat="server"></span>
