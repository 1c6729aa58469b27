<%@ Page Language="C#" Inherits="Install_upgrade" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>数据库升级</title></head>
<body>
<form id="form1" runat="server">
<h1>数据库升级</h1>
<p><input type="button" value="升级" onclick="upgrade()" /></p>
<div id="msg"></div>
</form>
<script type="text/javascript">
function upgrade() {
    var x = new XMLHttpRequest();
    x.open("GET", "/Install/Ajax/AjaxInstall.aspx?cmd=Upgrade", true);
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        document.getElementById("msg").innerHTML = x.responseText == "" ? '升级完成。<a href="/">进入首页</a>' : "升级失败：" + x.responseText;
    };
    x.send(null);
}
</script>
</body>
</html>
