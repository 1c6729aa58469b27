<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralInfoList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员积分明细</title></head>
<body>
<form id="form1" runat="server">
<h3>会员积分明细</h3>
<p id="pIntegral"></p>
<p>会员Email：<input type="text" id="txtEmail" /> 日期：从 <asp:TextBox ID="tbStartDate" runat="server" Columns="10" /> 到 <asp:TextBox ID="tbEndDate" runat="server" Columns="10" />（yyyy-MM-dd）
<input type="button" value="查询" onclick="GetIntegralPage(null, 1)" /></p>
</form>
<div id="divIntegralList"></div>
<script type="text/javascript">
function ShowIntegral() {
    var r = Rest_Manage_RestManage_IntegralInfoList.getIntegral();
    if (r.error || r.value == null) return;
    var i = r.value;
    document.getElementById("pIntegral").innerHTML = "全部会员：累计获得积分 " + (i.ExpendIntegral + i.UsedIntegral) + " 分，已用积分 " + i.UsedIntegral + " 分，可用积分 " + i.ExpendIntegral + " 分，金豆 " + i.SpreadIntegral + " 个";
}
function GetIntegralPage(obj, pageNo) {
    var url = "/Rest/Manage/RestManage_IntegralInfoListTemplate.aspx?pageNo=" + pageNo
        + "&Email=" + encodeURIComponent(document.getElementById("txtEmail").value)
        + "&startDate=" + encodeURIComponent(document.getElementById("<%= tbStartDate.ClientID %>").value)
        + "&endDate=" + encodeURIComponent(document.getElementById("<%= tbEndDate.ClientID %>").value);
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState == 4) document.getElementById("divIntegralList").innerHTML = xhr.responseText;
    };
    xhr.send(null);
}
ShowIntegral();
GetIntegralPage(null, 1);
</script>
</body>
</html>
