<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderQuery" %>
<div>
    <label>餐厅：<asp:DropDownList ID="ddlRest" runat="server" /></label>
    <label><input type="radio" name="rdDateClass" value="0" checked="checked" />按日：</label><input type="text" id="tbDate" runat="server" size="10" />
    <label><input type="radio" name="rdDateClass" value="1" />按月：</label><asp:DropDownList ID="ddlMonth" runat="server" />
    <label>状态：<select id="selQueryState"><option value="-3">全部</option><option value="0">未处理</option><option value="1">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option><option value="-5">客服订单</option></select></label>
    <input type="button" value="查询" onclick="GetOrderReport(1)" />
</div>
<div id="divOrderReport"></div>
<div id="divOrderReportPager"></div>
<script type="text/javascript">
var rqSortIndex = 1, rqSortType = "desc";
function GetOrderReport(page) {
    var r = document.getElementsByName("rdDateClass"), dateClass = r[1].checked ? "1" : "0";
    var dateStr = dateClass == "0" ? document.getElementById("<%= tbDate.ClientID %>").value : document.getElementById("<%= ddlMonth.ClientID %>").value;
    var rest = document.getElementById("<%= ddlRest.ClientID %>");
    if (rest.options.length == 0) { document.getElementById("divOrderReport").innerHTML = "您还没有可查询的餐厅。"; return; }
    Controls_Rest_Manage_RestOrderQuery.GetDataList(dateClass, dateStr, document.getElementById("selQueryState").value, parseInt(rest.value, 10), rqSortIndex, rqSortType, 20, page, function (res) {
        var div = document.getElementById("divOrderReport"), pager = document.getElementById("divOrderReportPager");
        pager.innerHTML = "";
        if (res.error) { div.innerHTML = res.error.Message; return; }
        if (res.value.HtmlStr == "1") { div.innerHTML = "日期格式不正确！"; return; }
        div.innerHTML = res.value.HtmlStr;
        var p = res.value.pageInfo, html = "第 " + p.PageIndex + "/" + p.TotalPage + " 页，共 " + p.TotalCount + " 笔";
        if (p.PageIndex > 1) html += " <a href='javascript:GetOrderReport(" + (p.PageIndex - 1) + ")'>上一页</a>";
        if (p.PageIndex < p.TotalPage) html += " <a href='javascript:GetOrderReport(" + (p.PageIndex + 1) + ")'>下一页</a>";
        pager.innerHTML = html;
    });
}
function SortOrderList(index, type) {
    rqSortIndex = index;
    rqSortType = type;
    GetOrderReport(1);
}
GetOrderReport(1);
</script>
