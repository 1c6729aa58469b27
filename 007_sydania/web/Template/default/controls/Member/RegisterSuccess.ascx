<%@ Control Language="C#" Inherits="Controls_Member_RegisterSuccess" %>
<h2>恭喜您，<asp:Label ID="lblNickName" runat="server" />，注册成功！</h2>
<p>您已获得注册积分 <asp:Label ID="lblRegIntegral" runat="server" /> 分。欢迎光临 <asp:Label ID="lblRest" runat="server" />。</p>
<h3>可送达您所在楼宇的餐馆</h3>
<div id="commendRest" runat="server"></div>
<h3>完善个人资料</h3>
<table>
<tr><td><label for="rsTrueName">真实姓名：</label></td><td><input type="text" id="rsTrueName" maxlength="20" /></td></tr>
<tr><td><label for="rsPhone">联系电话：</label></td><td><input type="text" id="rsPhone" maxlength="30" /></td></tr>
<tr><td><label for="rsMobile">手机号码：</label></td><td><input type="text" id="rsMobile" maxlength="20" /></td></tr>
<tr><td><label for="rsBirthday">出生日期：</label></td><td><input type="text" id="rsBirthday" maxlength="10" /> 如 1990-01-31</td></tr>
<tr><td><label for="rsQQ">QQ：</label></td><td><input type="text" id="rsQQ" maxlength="20" /></td></tr>
<tr><td><label for="rsMsn">MSN：</label></td><td><input type="text" id="rsMsn" maxlength="50" /></td></tr>
<tr><td><label for="rsPrivacy">手机和电子邮箱：</label></td><td><select id="rsPrivacy"><option value="0">公开</option><option value="1">不公开</option></select></td></tr>
</table>
<p><input type="button" value="提交资料" onclick="registerSubmitForm()" /> <span id="rsMessage"></span></p>
<p><a href="/User/Default.aspx">进入会员中心</a> <a href="/User/UserAddressList.aspx">管理送餐地址</a></p>
<script type="text/javascript">
function SearchShop_UserCommendRest() { location.href = "/User/RestAddCollect.aspx"; }
function registerSubmitForm() {
    function v(id) { return document.getElementById(id).value; }
    Controls_Member_RegisterSuccess.SubmitForm(v("rsTrueName"), v("rsPhone"), v("rsMobile"), v("rsBirthday"), v("rsQQ"), v("rsMsn"), parseInt(v("rsPrivacy"), 10), function (r) {
        document.getElementById("rsMessage").innerHTML = r.value == "0" ? "资料已保存。" : (r.value || r.error.Message);
    });
}
</script>
