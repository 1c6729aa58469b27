<%@ Control Language="C#" Inherits="sydania.Web.App_Code.Controls_Shop_Top" %>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<asp:Label ID="Limit" runat="server" Text="5" Visible="false" />
<asp:HiddenField ID="hidNewDays" runat="server" Value="7" />
<div id="divTop" runat="server"><a href="/">首页</a> 今天是<%= nowtime %></div>
<div id="divBannaRight" runat="server">
<asp:HyperLink ID="linkRestPage" runat="server" NavigateUrl="/Rest/{0}.shtml"><asp:Image ID="logoImage" runat="server" ImageUrl="/getImage_{0}_120_90_0_0_0_3.shtml" AlternateText="餐馆标志" /></asp:HyperLink>
<h1><asp:Label ID="LogoName" runat="server" /></h1>
</div>
<div id="divNav" runat="server">
<a id="lnkDefault" runat="server" href="/Rest/{RestId}.shtml">在线订餐</a> |
<a id="lnkIntro" runat="server" href="/Shop/Intro.aspx?RestId={RestId}">餐馆介绍</a> |
<a id="lnkBulletin" runat="server" href="/Shop/Bulletin.aspx?RestId={RestId}">餐馆公告</a> |
<a id="lnkNews" runat="server" href="/Shop/News.aspx?RestId={RestId}">餐馆新闻</a> |
<a id="lnkRecruitment" runat="server" href="/Shop/Recruitment.aspx?RestId={RestId}">招聘信息</a> |
<a href="/Shop/<%= restId %>/Comments.shtml">留言板</a> |
<a href="/Shop/<%= restId %>/UserRate.shtml">顾客评价</a> |
<a id="lnkRegister" runat="server" href="/Member/Register.aspx">会员注册</a>
<a id="lnkIntegral" runat="server" href="/User/Gift/GiftList.aspx">积分商城</a>
</div>
<div id="TopNotice" runat="server" visible="false"></div>
