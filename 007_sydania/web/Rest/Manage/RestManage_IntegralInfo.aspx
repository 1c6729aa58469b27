<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员积分明细</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请会员系统授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>会员积分明细</h3>
<p><a href="/Rest/Manage/RestManage_IntegralInfoList.aspx">查询会员积分明细</a></p>
<p>餐厅名称：<input type="text" id="txtRestName" /> <input type="button" value="查询" onclick="SearchRest()" /></p>
<iframe id="frmRest" src="/Rest/RestManage_IntegralInfoTemplate.aspx" width="100%" height="400"></iframe>
</div>
</form>
<script type="text/javascript">
function SearchRest() {
    document.getElementById("frmRest").src = "/Rest/RestManage_IntegralInfoTemplate.aspx?restName=" + encodeURIComponent(document.getElementById("txtRestName").value);
}
</script>
</body>
</html>
