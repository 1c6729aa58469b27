<%@ Control Language="C#" Inherits="Template_Default_Controls_Member_ForgetPassword" %>
<h2>找回密码</h2>
<div id="step1">
<p><label for="fpEmail">电子邮箱或昵称：</label><input type="text" id="fpEmail" maxlength="50" /> <input type="button" value="下一步" onclick="fpGetQuestion()" /></p>
</div>
<div id="step2" style="display:none">
<p>密码提示问题：<span id="fpQuestion"></span></p>
<p><label for="fpKey">问题答案：</label><input type="text" id="fpKey" maxlength="50" /> <input type="button" value="下一步" onclick="fpCheckKey()" /></p>
</div>
<div id="step3" style="display:none">
<p><label for="fpPassword">新密码：</label><input type="password" id="fpPassword" maxlength="16" /></p>
<p><label for="fpPassword2">确认新密码：</label><input type="password" id="fpPassword2" maxlength="16" /></p>
<p><input type="button" value="修改密码" onclick="fpChangePassword()" /></p>
</div>
<p id="fpMessage"></p>
<p><a href="/Member/Login.aspx">会员登录</a></p>
<script type="text/javascript">
var FP = Template_Default_Controls_Member_ForgetPassword;
function fpShow(msg) { document.getElementById("fpMessage").innerHTML = msg; }
function fpGetQuestion() {
    var email = document.getElementById("fpEmail").value;
    var r = FP.CheckEmail(email);
    if (r.value != "0") { fpShow(r.value || r.error.Message); return; }
    r = FP.getQ(email);
    if (r.error) { fpShow(r.error.Message); return; }
    if (!r.value) { fpShow("您没有设置密码提示问题，请与网站客服联系!"); return; }
    document.getElementById("fpQuestion").innerHTML = r.value.replace(/</g, "&lt;");
    document.getElementById("fpEmail").disabled = true;
    document.getElementById("step2").style.display = "";
    fpShow("");
}
function fpCheckKey() {
    var r = FP.CheckKey(document.getElementById("fpEmail").value, document.getElementById("fpKey").value);
    if (r.value != "1") { fpShow(r.value || r.error.Message); return; }
    document.getElementById("step2").style.display = "none";
    document.getElementById("step3").style.display = "";
    fpShow("");
}
function fpChangePassword() {
    var p = document.getElementById("fpPassword").value;
    if (p != document.getElementById("fpPassword2").value) { fpShow("两次输入的密码不一致!"); return; }
    var r = FP.changeP(p, document.getElementById("fpEmail").value);
    if (r.value == "1") {
        document.getElementById("step3").style.display = "none";
        fpShow("密码修改成功，请用新密码<a href=\"/Member/Login.aspx\">登录</a>。");
    }
    else fpShow(r.value || r.error.Message);
}
</script>
