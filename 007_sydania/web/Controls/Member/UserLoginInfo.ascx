<%@ Control Language="C#" Inherits="Controls_Member_UserLoginInfo" %>
<table id="tblLogined" runat="server">
<tr><td>欢迎您，<span id="lblNickName" runat="server"></span> <span id="Top_UserRate" runat="server"></span></td></tr>
<tr><td>消费积分：<span id="lblIntegralExpendValue" runat="server"></span> 推广积分：<span id="LblIntegralSpreadValue" runat="server"></span></td></tr>
<tr><td>新消息：<span id="spanChatNewCount" runat="server">0</span></td></tr>
<tr><td><a href="/User/Default.aspx">会员中心</a> <a id="UserInfo_LogoutLink" runat="server">退出</a></td></tr>
</table>
<table id="tblLogin" runat="server">
<tr><td><label for="<%= UserInfo_tbEmail.ClientID %>">电子邮箱：</label><input type="text" id="UserInfo_tbEmail" runat="server" /></td></tr>
<tr><td><label for="UserInfo_tbPassword">密码：</label><input type="password" id="UserInfo_tbPassword" /></td></tr>
<tr><td><label><input type="checkbox" id="UserInfo_cbRemember" checked="checked" />记住邮箱</label> <input type="button" value="登录" onclick="userInfoLogin()" /> <span id="UserInfo_msg"></span></td></tr>
<tr><td><a href="/Member/Register.aspx">注册</a> <a href="/User/ForgetPassword.aspx">忘记密码？</a></td></tr>
</table>
<script type="text/javascript">
function userInfoLogin() {
    var r = Controls_Member_UserLoginInfo.Login(document.getElementById("<%= UserInfo_tbEmail.ClientID %>").value,
        document.getElementById("UserInfo_tbPassword").value, document.getElementById("UserInfo_cbRemember").checked ? 1 : 0);
    if (r.value == "0") location.reload();
    else document.getElementById("UserInfo_msg").innerHTML = r.value || r.error.Message;
}
</script>
