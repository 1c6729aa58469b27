<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestInfoShow" %>
<asp:Label ID="lblID" runat="server" Visible="false" />
<div>
<asp:Image ID="restLogo" runat="server" ImageUrl="/getImage_{0}_120_90_0_0_0_3.shtml" AlternateText="餐馆标志" />
<b><asp:Label ID="lblRestName" runat="server" /></b>
<asp:Label ID="lblL" runat="server" />
<div>地址：<asp:Label ID="lblAddress" runat="server" /> <asp:HyperLink ID="hlAddrPhoto" runat="server" NavigateUrl="{0}" Target="_blank" Text="位置图" /></div>
<div><asp:HyperLink ID="hlDeliverNote" runat="server" NavigateUrl="/Shop/Intro.aspx?RestId=" Text="送餐说明" />
<asp:HyperLink ID="hl" runat="server" NavigateUrl="/index.aspx?name=" Visible="false" />
<a href="javascript:RestInfoShow_Save()">收藏本店</a></div>
</div>
<script type="text/javascript">
function RestInfoShow_Save() {
    var r = sydania.Web.Controls.Rest.RestInfoShow.save("<%= lblID.Text %>");
    alert(r.error ? r.error.Message : (r.value == "-2" ? "请您先登录！" : "已收藏本店！"));
}
</script>
