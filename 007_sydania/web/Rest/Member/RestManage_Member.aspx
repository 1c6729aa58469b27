<%@ Page Language="C#" Inherits="Rest_Member_RestManage_Member" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
<h2>会员管理</h2>
<div id="divDemo" runat="server">您的网站尚未获得会员模块的授权，不能管理会员。<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<p><label for="txtId">会员ID：</label><input type="text" id="txtId" size="6" />
<label for="txtEmail">邮箱：</label><input type="text" id="txtEmail" />
<label for="txtNickname">昵称：</label><input type="text" id="txtNickname" />
<label for="txtStartDate">注册日期从</label><input type="text" id="txtStartDate" size="10" />
<label for="txtEndDate">到</label><input type="text" id="txtEndDate" size="10" />
<input type="button" value="查询" onclick="getMemberList(this, 1)" /></p>
<div id="divList"></div>
<p id="pMsg"></p>
</div>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
var pageNo = 1;
function getMemberList(obj, page) {
    pageNo = page;
    var url = "/Rest/Member/RestManage_MemberTemplate.aspx?pageNo=" + page + "&id=" + encodeURIComponent(byId("txtId").value)
        + "&email=" + encodeURIComponent(byId("txtEmail").value) + "&nickname=" + encodeURIComponent(byId("txtNickname").value);
    if (byId("txtStartDate").value != "") url += "&startDate=" + encodeURIComponent(byId("txtStartDate").value);
    if (byId("txtEndDate").value != "") url += "&endDate=" + encodeURIComponent(byId("txtEndDate").value);
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, false);
    xhr.send(null);
    byId("divList").innerHTML = xhr.responseText;
}
function showUser(id) {
    window.open("/Rest/Member/MemberSimpleInfo.aspx?IDs=" + id, "_blank", "width=400,height=300");
}
function resetPassword(id) {
    var pwd = prompt("请输入会员的新密码：", "");
    if (pwd == null) return;
    if (pwd == "") { byId("pMsg").innerHTML = "请输入新密码！"; return; }
    var r = Rest_Member_RestManage_Member.ResetPassword(id, pwd);
    byId("pMsg").innerHTML = r.value == "1" ? "会员 " + id + " 的密码已重置。" : "重置密码失败：" + (r.value || r.error.Message);
}
function delUser(id) {
    if (!confirm("确定删除这个会员吗？")) return;
    var r = Rest_Member_RestManage_Member.DelUser(id);
    byId("pMsg").innerHTML = r.value == "1" ? "会员 " + id + " 已删除。" : (r.value || r.error.Message);
    if (r.value == "1") getMemberList(null, pageNo);
}
if (byId("divList")) getMemberList(null, 1);
</script>
</form>
</body>
</html>
