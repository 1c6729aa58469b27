<%@ Page Language="C#" Inherits="sydania.Web.Install.InstallInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装向导</title></head>
<body>
<form id="form1" runat="server">
<h1>数据库与管理员</h1>
<table>
    <tr><td>数据库服务器</td><td><input type="text" id="servername" value="127.0.0.1" /></td></tr>
    <tr><td>数据库帐号</td><td><input type="text" id="Uid" /></td></tr>
    <tr><td>数据库密码</td><td><input type="password" id="Pwd" /></td></tr>
    <tr><td>数据库名称</td><td><input type="text" id="DataName" /></td></tr>
    <tr><td>管理员邮箱</td><td><input type="text" id="Email" /></td></tr>
    <tr><td>管理员密码</td><td><input type="password" id="EPwd" /></td></tr>
</table>
<p><input type="button" id="btnInstall" value="安装" onclick="install()" /></p>
<div id="msg"></div>
</form>
<script type="text/javascript">
function install() {
    var names = ["servername", "Uid", "Pwd", "DataName", "Email", "EPwd"], q = "cmd=SqlConTest";
    for (var i = 0; i < names.length; i++)
        q += "&" + names[i] + "=" + encodeURIComponent(document.getElementById(names[i]).value);
    document.getElementById("msg").innerHTML = "正在安装……";
    var x = new XMLHttpRequest();
    x.open("GET", "Ajax/AjaxInstall.aspx?" + q, true);
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        if (x.responseText == "成功") location.href = "Finish.aspx";
        else document.getElementById("msg").innerHTML = "安装失败：" + x.responseText + ' <a href="Faile.aspx">说明</a>';
    };
    x.send(null);
}
</script>
</body>
</html>
