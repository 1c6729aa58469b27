<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_Integral" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分管理</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请会员系统授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>积分管理</h3>
<p><a href="/Rest/Manage/RestManage_IntegralSetting.aspx">积分规则设置</a>　<a href="/Rest/Manage/RestManage_IntegralInfo.aspx">会员积分明细</a></p>
<p>餐厅名称：<input type="text" id="txtRestName" /> <input type="button" value="查询" onclick="SearchRest()" /></p>
<iframe id="frmRest" src="/Rest/Manage/RestManage_IntegralTemplate.aspx" width="100%" height="400"></iframe>
</div>
</form>
<script type="text/javascript">
function SearchRest() {
    document.getElementById("frmRest").src = "/Rest/Manage/RestManage_IntegralTemplate.aspx?restName=" + encodeURIComponent(document.getElementById("txtRestName").value);
}
</script>
</body>
</html>
