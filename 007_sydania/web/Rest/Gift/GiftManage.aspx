<%@ Page Language="C#" Inherits="Rest_Gift_GiftManage" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分商城管理</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请积分商城授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>积分商城管理</h3>
<p><a href="/Rest/Gift/GiftList.aspx">礼品列表</a>　<a href="/Rest/Gift/AddGift.aspx">添加礼品</a>　<a href="/Rest/Gift/AddGiftClass.aspx">礼品类别</a>　<a href="/Rest/Gift/IntegralUserExchange.aspx">兑换订单</a>　<a href="/Rest/Gift/IntegralOperat.aspx">会员积分操作</a>　<a href="/Rest/Gift/Default.aspx">积分转移</a></p>
<p>餐厅名称：<input type="text" id="txtRestName" /> <input type="button" value="查询" onclick="SearchRest()" /></p>
<iframe id="frmRest" src="/Rest/Gift/GiftManageTemplate.aspx" width="100%" height="400"></iframe>
</div>
</form>
<script type="text/javascript">
function SearchRest() {
    document.getElementById("frmRest").src = "/Rest/Gift/GiftManageTemplate.aspx?restName=" + encodeURIComponent(document.getElementById("txtRestName").value);
}
</script>
</body>
</html>
