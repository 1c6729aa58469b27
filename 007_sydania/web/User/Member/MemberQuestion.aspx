<%@ Page Language="C#" Inherits="User_Member_MemberQuestion" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码提示问题</title></head>
<body>
<form id="form1" runat="server">
<h2>修改密码提示问题</h2>
<p>当前问题：<span id="mqCurrent"></span></p>
<table>
<tr><td><label for="mqOldPwd">登录密码：</label></td><td><input type="password" id="mqOldPwd" maxlength="16" onblur="mqValidatePwd()" /> <span id="mqPwdMessage"></span></td></tr>
<tr><td><label for="mqQuestion">新问题：</label></td><td><input type="text" id="mqQuestion" maxlength="50" /></td></tr>
<tr><td><label for="mqKey">答案：</label></td><td><input type="text" id="mqKey" maxlength="50" /></td></tr>
</table>
<p><input type="button" value="保存" onclick="mqChangeQuestion()" /> <span id="mqMessage"></span></p>
<p><a href="/User/Default.aspx">返回会员中心</a></p>
<script type="text/javascript">
function mqShowQuestion() {
    User_Member_MemberQuestion.GetInfo(function (r) {
        if (r.value) document.getElementById("mqCurrent").innerHTML = (r.value.Question || "（未设置）").replace(/</g, "&lt;");
    });
}
function mqValidatePwd() {
    var r = User_Member_MemberQuestion.validatePwd(document.getElementById("mqOldPwd").value);
    document.getElementById("mqPwdMessage").innerHTML = r.value == "0" ? "" : "密码不正确!";
}
function mqChangeQuestion() {
    function v(id) { return document.getElementById(id).value; }
    User_Member_MemberQuestion.ChangeQuestion(v("mqOldPwd"), v("mqQuestion"), v("mqKey"), function (r) {
        document.getElementById("mqMessage").innerHTML = r.value == "0" ? "密码提示问题已修改。" : (r.value || r.error.Message);
        if (r.value == "0") mqShowQuestion();
    });
}
mqShowQuestion();
</script>
</form>
</body>
</html>
