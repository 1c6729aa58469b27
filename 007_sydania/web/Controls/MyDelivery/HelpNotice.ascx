<%@ Control Language="C#" Inherits="Controls_MyDelivery_HelpNotice" %>
<h3>订餐帮助</h3>
<ul>
<li><a href="/Rest/Manage/RestFlowSheet.aspx" target="_blank">订餐流程</a></li>
<li><a href="/Member/ServiceTerms.aspx" target="_blank">服务条款</a></li>
<li><a href="/User/RestAddCollect.aspx" target="_blank">推荐餐馆</a></li>
</ul>
