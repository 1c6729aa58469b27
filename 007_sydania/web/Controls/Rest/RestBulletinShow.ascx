<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletinShow" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidBulletinID" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" value="20" />
<div>
<asp:HyperLink ID="hLnkRest" runat="server" NavigateUrl="/Rest/{0}.shtml" /> &gt;
<asp:HyperLink ID="hLnkBulletin" runat="server" NavigateUrl="/Shop/{0}/BulletinClass/0/1.shtml" Text="店铺公告" /> &gt;
<asp:HyperLink ID="hLnkBulletinClass" runat="server" NavigateUrl="/Shop/{0}/BulletinClass/{1}/1.shtml" /> &gt;
<asp:Label ID="lblTitle1" runat="server" />
</div>
<h2><asp:Image ID="img" runat="server" ImageUrl="/Images/Rest/Bulletin/class{0}.gif" Visible="false" /><asp:Label ID="lblTitle" runat="server" /> <asp:Label ID="lblSign" runat="server" /></h2>
<div>发布日期：<asp:Label ID="lblPostTime" runat="server" />　有效期：<asp:Label ID="lblStartTime" runat="server" /> 至 <asp:Label ID="lblEndTime" runat="server" />
<span id="spTimeSpan" runat="server">　剩余：<asp:Label ID="lblTimeSpan" runat="server" /></span></div>
<div><asp:Label ID="lblContent" runat="server" /></div>
