<%@ Control Language="C#" Inherits="Controls_Shop_Navigation" %>
<div>
<a id="lnkDefault" runat="server" href="/Rest/{RestId}.shtml">在线订餐</a> |
<a id="lnkIntro" runat="server" href="/Shop/Intro.aspx?RestId={RestId}">餐馆介绍</a> |
<a id="lnkBulletin" runat="server" href="/Shop/Bulletin.aspx?RestId={RestId}">餐馆公告</a> |
<a id="lnkNews" runat="server" href="/Shop/News.aspx?RestId={RestId}">餐馆新闻</a> |
<a id="lnkRecruitment" runat="server" href="/Shop/Recruitment.aspx?RestId={RestId}">招聘信息</a> |
<a href="/Shop/<%= restId %>/Comments.shtml">留言板</a> |
<a href="/Shop/<%= restId %>/UserRate.shtml">顾客评价</a>
</div>
