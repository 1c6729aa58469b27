<%@ Page Language="C#" Inherits="Rest_Gift_IntegralOperat" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员积分操作</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请积分商城授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>会员积分操作</h3>
<p>会员Email：<input type="text" id="txtEmail" /> <input type="button" value="查找会员" onclick="FindUser()" /></p>
<p id="pUser"></p>
<p>类型：<select id="selSource"><option value="0">积分</option><option value="2">金豆</option></select>
数量：<input type="text" id="txtIntegral" size="6" />（扣除请填负数）</p>
<p>说明：<input type="text" id="txtNote" size="40" /></p>
<p><input type="button" value="提交" onclick="SaveIntegral()" /></p>
</div>
</form>
<script type="text/javascript">
var userId = 0;
function FindUser() {
    userId = 0;
    var r = Rest_Gift_IntegralOperat.GetUserInfo(document.getElementById("txtEmail").value);
    var p = document.getElementById("pUser");
    if (r.error) { p.innerHTML = r.error.Message; return; }
    if (r.value == null) { p.innerHTML = "没有这个会员！"; return; }
    userId = r.value.Id;
    p.innerHTML = "会员：" + r.value.NickName + "（" + r.value.Email + "）　可用积分：" + r.value.ExpendIntegral + "分　金豆：" + r.value.SpreadIntegral + "个";
}
function SaveIntegral() {
    if (userId <= 0) { alert("请先查找会员！"); return; }
    var amount = parseFloat(document.getElementById("txtIntegral").value);
    if (isNaN(amount) || amount == 0) { alert("请填写积分数量！"); return; }
    var note = document.getElementById("txtNote").value;
    var r = Rest_Gift_IntegralOperat.IntegralOperat(userId, parseInt(document.getElementById("selSource").value, 10), amount, 0, note, "会员积分操作：" + note);
    if (r.error) alert(r.error.Message);
    else if (r.value) { alert("操作成功！"); FindUser(); }
    else alert("操作失败！");
}
</script>
</body>
</html>
