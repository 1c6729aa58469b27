<%@ Page Language="C#" Inherits="Rest_Gift_Default" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分转移</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请积分商城授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>积分转移</h3>
<p>转出会员Email：<input type="text" id="txtSourceEmail" /> <input type="button" value="查找" onclick="FindUser('Source')" /> <span id="spSource"></span></p>
<p>转入会员Email：<input type="text" id="txtTargetEmail" /> <input type="button" value="查找" onclick="FindUser('Target')" /> <span id="spTarget"></span></p>
<p>类型：<select id="selClass"><option value="1">积分</option><option value="2">金豆</option></select>
数量：<input type="text" id="txtMove" size="6" /></p>
<p>说明：<input type="text" id="txtContent" size="40" /></p>
<p><input type="button" value="转移" onclick="MoveIntegral()" /></p>
</div>
</form>
<script type="text/javascript">
var users = { Source: 0, Target: 0 };
function FindUser(who) {
    users[who] = 0;
    var r = Rest_Gift_Default.GetUserInfo(document.getElementById("txt" + who + "Email").value);
    var sp = document.getElementById("sp" + who);
    if (r.error) { sp.innerHTML = r.error.Message; return; }
    if (r.value == null) { sp.innerHTML = "没有这个会员！"; return; }
    users[who] = r.value.Id;
    sp.innerHTML = r.value.NickName + "　可用积分：" + r.value.ExpendIntegral + "分　金豆：" + r.value.SpreadIntegral + "个";
}
function MoveIntegral() {
    if (users.Source <= 0 || users.Target <= 0) { alert("请先查找转出和转入的会员！"); return; }
    var amount = parseInt(document.getElementById("txtMove").value, 10);
    if (isNaN(amount)) { alert("请填写转移数量！"); return; }
    var r = Rest_Gift_Default.MoveIntegral(users.Source, users.Target, amount, parseInt(document.getElementById("selClass").value, 10), document.getElementById("txtContent").value);
    if (r.error) alert(r.error.Message);
    else if (r.value) { alert("转移成功！"); FindUser("Source"); FindUser("Target"); }
    else alert("转移失败，请检查转出会员的积分是否足够！");
}
</script>
</body>
</html>
