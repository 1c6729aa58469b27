<%@ Page Language="C#" Inherits="User_UserIntegral" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的积分</title></head>
<body>
<form id="form1" runat="server">
<h3>我的积分</h3>
<p id="pIntegral"></p>
<p>积分明细：从 <input type="text" id="txtStartDate" size="12" /> 到 <input type="text" id="txtEndDate" size="12" />（yyyy-MM-dd）
<input type="button" value="查询" onclick="GetIntegralPage(null, 1)" /></p>
</form>
<div id="divIntegralList"></div>
<script type="text/javascript">
function ShowIntegral() {
    var res = User_UserIntegral.getIntegral();
    var p = document.getElementById("pIntegral");
    if (res.error) { p.innerHTML = res.error.Message; return; }
    if (res.value == null) { p.innerHTML = "请先登录！"; return; }
    var i = res.value;
    p.innerHTML = "累计获得积分：" + (i.ExpendIntegral + i.UsedIntegral) + "分　已用积分：" + i.UsedIntegral + "分　可用积分：" + i.ExpendIntegral + "分　金豆：" + i.SpreadIntegral + "个";
}
function GetIntegralPage(obj, pageNo) {
    var url = "/User/UserIntegralTemplate.aspx?pageNo=" + pageNo
        + "&startDate=" + encodeURIComponent(document.getElementById("txtStartDate").value)
        + "&endDate=" + encodeURIComponent(document.getElementById("txtEndDate").value);
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState == 4) document.getElementById("divIntegralList").innerHTML = xhr.responseText;
    };
    xhr.send(null);
}
ShowIntegral();
GetIntegralPage(null, 1);
</script>
</body>
</html>
