<%@ Control Language="C#" Inherits="sydania.Web.Controls.Member.UserLogin" %>
<h2>会员登录</h2>
<table>
<tr><td><label for="<%= tbxEmail.ClientID %>">电子邮箱：</label></td><td><input type="text" id="tbxEmail" runat="server" /></td></tr>
<tr><td><label for="tbxPassword">密码：</label></td><td><input type="password" id="tbxPassword" /></td></tr>
<tr><td><label for="tbxCode">验证码：</label></td><td><input type="text" id="tbxCode" maxlength="4" size="6" /> <img id="imgCode" src="/checkCode.aspx" alt="验证码" title="看不清？点击换一张" onclick="this.src='/checkCode.aspx?'+new Date().getTime()" /></td></tr>
</table>
<p><input type="button" value="登录" onclick="userLogin()" /> <span id="msgLogin"></span></p>
<p><a href="/User/ForgetPassword.aspx">忘记密码？</a> <a href="/Member/Register.aspx">注册新会员</a></p>
<input type="hidden" id="hdBackUrl" runat="server" />
<script type="text/javascript">
function userLogin() {
    UserLogin.Login(document.getElementById("<%= tbxEmail.ClientID %>").value, document.getElementById("tbxPassword").value, document.getElementById("tbxCode").value, function (r) {
        if (r.value == "1") {
            var back = document.getElementById("<%= hdBackUrl.ClientID %>").value;
            location.href = back != "" ? back : "/Rest/Manage/ServiceMain.aspx";
            return;
        }
        document.getElementById("msgLogin").innerHTML = r.value == "2" ? "验证码不正确!" : (r.value || r.error.Message);
        document.getElementById("imgCode").onclick();
    });
}
</script>
