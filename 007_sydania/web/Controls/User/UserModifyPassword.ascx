<%@ Control Language="C#" Inherits="Controls_User_UserModifyPassword" %>
<h2>修改密码</h2>
<table>
<tr><td><label for="mpOldPassword">原密码：</label></td><td><input type="password" id="mpOldPassword" maxlength="16" /></td></tr>
<tr><td><label for="mpNewPassword">新密码：</label></td><td><input type="password" id="mpNewPassword" maxlength="16" /> 6-16位</td></tr>
<tr><td><label for="mpNewPassword2">确认新密码：</label></td><td><input type="password" id="mpNewPassword2" maxlength="16" /></td></tr>
</table>
<p><input type="button" value="修改密码" onclick="modifyPassword()" /> <span id="mpMessage"></span></p>
<p><a href="/User/Default.aspx">返回会员中心</a></p>
<script type="text/javascript">
function modifyPassword() {
    function v(id) { return document.getElementById(id).value; }
    if (v("mpNewPassword") != v("mpNewPassword2")) { document.getElementById("mpMessage").innerHTML = "两次输入的新密码不一致!"; return; }
    Controls_User_UserModifyPassword.ChangePassword(v("mpOldPassword"), v("mpNewPassword"), function (r) {
        document.getElementById("mpMessage").innerHTML = r.value == "0" ? "密码已修改。" : (r.value || r.error.Message);
    });
}
</script>
