<%@ Control Language="C#" Inherits="Template_Default_Controls_Member_MemberLogin" %>
<h2>会员登录</h2>
<p>欢迎光临 <asp:Label ID="lblRest" runat="server" /></p>
<table>
<tr><td><label for="tbxEmail">电子邮箱：</label></td><td><input type="text" id="tbxEmail" runat="server" /></td></tr>
<tr><td><label for="tbxPassword">密码：</label></td><td><input type="password" id="tbxPassword" /></td></tr>
</table>
<p><input type="button" value="登录" onclick="memberLogin()" /> <span id="msgLogin"></span></p>
<p><a href="/User/ForgetPassword.aspx">忘记密码？</a> <a href="/Member/Register.aspx">注册新会员</a></p>
<input type="hidden" id="hdBackUrl" runat="server" />
<script type="text/javascript">
function memberLogin() {
    var email = document.querySelector("input[id$='tbxEmail']").value;
    Template_Default_Controls_Member_MemberLogin.Login(email, document.getElementById("tbxPassword").value, function (r) {
        if (r.value == "1") {
            var back = document.querySelector("input[id$='hdBackUrl']").value;
            location.href = back != "" ? back : "/User/Default.aspx";
        }
        else document.getElementById("msgLogin").innerHTML = r.value || r.error.Message;
    });
}
</script>
