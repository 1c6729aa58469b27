<%@ Page Language="C#" Inherits="Rest_System_Template" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>网站模板</title></head>
<body>
<form id="form1" runat="server">
<h2>网站模板</h2>
<div id="divDemo" runat="server">您的网站尚未获得店铺模板模块的授权，不能更换模板。<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<p>当前模板：</p>
<div id="divNow" runat="server"></div>
<p>可用模板：</p>
<div id="divTemplateList" runat="server"></div>
<p id="pMsg"></p>
</div>
<script type="text/javascript">
function Used(fname) {
    var r = Rest_System_Template.editTemplate(fname);
    document.getElementById("pMsg").innerHTML = r.value == 1 ? "模板已更换为：" + fname : "更换模板失败！";
    if (r.value == 1) location.reload();
}
</script>
</form>
</body>
</html>
