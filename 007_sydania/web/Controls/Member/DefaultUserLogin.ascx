<%@ Control Language="C#" Inherits="Controls_Member_DefaultUserLogin" %>
<div id="UserLogout" runat="server">
<label for="DefaultLogin_tbEmail">电子邮箱：</label><input type="text" id="DefaultLogin_tbEmail" />
<label for="DefaultLogin_tbPassword">密码：</label><input type="password" id="DefaultLogin_tbPassword" />
<input type="button" value="登录" onclick="defaultUserLogin()" /> <span id="DefaultLogin_msg"></span>
<a href="/Member/Register.aspx">注册</a>
</div>
<div id="UserLogin" runat="server">
<span id="lblNickName" runat="server"></span> <a href="/User/Default.aspx">会员中心</a> <a href="/Member/Logout.aspx">退出</a>
</div>
<script type="text/javascript">
function defaultUserLogin() {
    var r = Controls_Member_DefaultUserLogin.Login(document.getElementById("DefaultLogin_tbEmail").value, document.getElementById("DefaultLogin_tbPassword").value);
    if (r.value == "1") location.reload();
    else document.getElementById("DefaultLogin_msg").innerHTML = r.value || r.error.Message;
}
</script>
