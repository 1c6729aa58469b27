<%@ Control Language="C#" Inherits="Controls_MyDelivery_UserLogin" %>
<div>
<label for="MyLogin_tbEmail">电子邮箱：</label><input type="text" id="MyLogin_tbEmail" />
<label for="MyLogin_tbPassword">密码：</label><input type="password" id="MyLogin_tbPassword" />
<label><input type="checkbox" id="MyLogin_cbRemember" checked="checked" />记住邮箱</label>
<input type="button" value="登录" onclick="myDeliveryLogin()" /> <span id="MyLogin_msg"></span>
<a href="/Member/Register.aspx">注册</a> <a href="/User/ForgetPassword.aspx">忘记密码？</a>
</div>
<script type="text/javascript">
function myDeliveryLogin() {
    var r = Controls_MyDelivery_UserLogin.Login(document.getElementById("MyLogin_tbEmail").value,
        document.getElementById("MyLogin_tbPassword").value, document.getElementById("MyLogin_cbRemember").checked ? 1 : 0);
    if (r.value == "0") location.reload();
    else document.getElementById("MyLogin_msg").innerHTML = r.value || r.error.Message;
}
</script>
