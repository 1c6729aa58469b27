<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderSimple" %>
<input type="hidden" id="hdType" runat="server" />
<input type="hidden" id="SoState" runat="server" />
<input type="hidden" id="orderSimpleTime" runat="server" />
<input type="hidden" id="yudingtime" runat="server" />
<p><a href="RestOrderSimple.aspx">今日订单</a> | <a href="RestOrderSimple.aspx?type=preconsert">预订订单</a> | <a href="RestOrderSimple.aspx?type=past">往日订单</a></p>
<div>
    <label>餐厅：<select id="selRest"><option value="0">全部餐厅</option></select></label>
    <label>状态：<select id="selState"><option value="-3">全部</option><option value="0">未处理</option><option value="1">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option></select></label>
    <label>楼宇：<select id="selArea"><option value="0">全部楼宇</option></select></label><br />
    <label>订单号：<input type="text" id="tbOrderId" size="8" /></label>
    <label>顾客：<input type="text" id="tbCustomer" size="8" /></label>
    <label>电话：<input type="text" id="tbTel" size="12" /></label>
    <label>送餐日期：<input type="text" id="tbBeginDeliverDate" runat="server" size="10" /></label>
    <label>至 <input type="text" id="tbEndDeliverDate" runat="server" size="10" /></label>
    <input type="button" value="查询" onclick="SearchOrder(1)" />
</div>
<div id="divOrderSum"></div>
<div id="divOrderList"></div>
<div id="divOrderPager"></div>
<div id="divCancel" style="display:none">
    取消订单 <span id="spCancelOrderId"></span>：
    <label>原因：<select id="selCancelType"></select></label>
    <label>备注：<input type="text" id="tbCancelNote" size="30" /></label>
    <input type="button" value="确定取消" onclick="SubmitCancel()" />
    <input type="button" value="关闭" onclick="document.getElementById('divCancel').style.display='none'" />
</div>
<div id="divOrderDetail"></div>
<script type="text/javascript">
var osOrders = [], osCancel = null, osAllow = <%= IsAllow ? "true" : "false" %>;
var osStates = { "0": "未处理", "1": "已完成", "-1": "已作废", "-2": "虚假" };
function $os(id) { return document.getElementById(id); }
function osDate(d) { return d && d.getFullYear ? d.getFullYear() + "-" + (d.getMonth() + 1) + "-" + d.getDate() : ""; }
function osQuery() {
    return { rest: parseInt($os("selRest").value, 10), state: parseInt($os("selState").value, 10), area: parseInt($os("selArea").value, 10),
        id: parseInt($os("tbOrderId").value, 10) || 0, name: $os("tbCustomer").value, tel: $os("tbTel").value,
        begin: $os("<%= tbBeginDeliverDate.ClientID %>").value, end: $os("<%= tbEndDeliverDate.ClientID %>").value };
}
function SearchOrder(page) {
    var q = osQuery();
    Controls_Rest_Manage_RestOrderSimple.SearchOrderList(q.area, q.rest, q.state, q.id, q.name, q.begin, q.end, page, 20, q.tel, 0, function (res) {
        var div = $os("divOrderList");
        if (res.error) { div.innerHTML = res.error.Message; return; }
        if (res.value == null) { div.innerHTML = "日期格式不正确！"; $os("divOrderPager").innerHTML = ""; return; }
        osOrders = res.value.GeneralOrderInfos;
        if (osOrders.length == 0) { div.innerHTML = "没有符合条件的订单。"; $os("divOrderPager").innerHTML = ""; }
        else {
            var html = "<table border='1' cellspacing='0'><tr><th>订单号</th><th>餐厅</th><th>顾客</th><th>送餐地址</th><th>订单内容</th><th>金额</th><th>送餐时间</th><th>状态</th><th>操作</th></tr>";
            for (var i = 0; i < osOrders.length; i++) {
                var o = osOrders[i];
                html += "<tr><td><a href='javascript:void(0)' onclick='ShowOrder(" + i + ")'>" + o.OrderId + "</a></td><td>" + o.RestName + "</td><td>" + o.Name + " " + o.Phone
                    + (o.UserId > 0 ? "<br/>信誉：" + o.UserRate : "<br/>非会员") + "</td><td>" + o.AreaName + " " + o.Address + "</td><td>" + o.OrderContent
                    + (o.Note ? "<br/>备注：" + o.Note : "") + "</td><td>" + o.Total + (o.DeliveryMoney > 0 ? "+" + o.DeliveryMoney : "") + "</td><td>" + osDate(o.DeliverDate) + "</td><td>" + osStates[o.State]
                    + (o.State == -1 && o.CancelTypeName ? "<br/>" + o.CancelTypeName + " " + o.CancelNote : "") + "</td><td>";
                if (o.State == 0)
                    html += "<a href='javascript:void(0)' onclick='SetState(" + i + ",1)'>完成</a> <a href='javascript:void(0)' onclick='ShowCancel(" + i + ")'>取消</a> <a href='javascript:void(0)' onclick='SetState(" + i + ",-2)'>虚假</a>";
                if (o.UserId > 0)
                    html += " <a href='javascript:void(0)' onclick='SetRate(" + i + ",1)'>信誉+1</a> <a href='javascript:void(0)' onclick='SetRate(" + i + ",0)'>信誉-1</a>";
                if (osAllow)
                    html += " <a href='RestOrderPrintSubmit1.aspx?ids=" + o.OrderId + "_" + o.OrderType + "' target='_blank'>打印</a>";
                html += "</td></tr>";
            }
            div.innerHTML = html + "</table>";
            var p = res.value.GeneralOrderPageInfo, pager = "第 " + p.PageIndex + "/" + p.TotalPage + " 页，共 " + p.TotalCount + " 笔";
            if (p.PageIndex > 1) pager += " <a href='javascript:SearchOrder(" + (p.PageIndex - 1) + ")'>上一页</a>";
            if (p.PageIndex < p.TotalPage) pager += " <a href='javascript:SearchOrder(" + (p.PageIndex + 1) + ")'>下一页</a>";
            $os("divOrderPager").innerHTML = pager;
        }
    });
    Controls_Rest_Manage_RestOrderSimple.GetOrderSumInfo(q.area, q.rest, q.begin, q.end, q.id, q.name, q.tel, 0, function (res) {
        var s = res.value;
        $os("divOrderSum").innerHTML = s == null ? "" : "订单 " + s.TotalCount + " 笔，共 " + s.TotalPrice + " 元；已完成 " + s.SucceedCount + " 笔，共 " + s.SucceedPrice + " 元；优惠 " + s.DeductPrice + " 元";
    });
}
function SetState(i, state) {
    var o = osOrders[i];
    if (!confirm("确定将订单 " + o.OrderId + " 设为“" + osStates[state] + "”吗？")) return;
    Controls_Rest_Manage_RestOrderSimple.UpdateOrderState(o.OrderId, state, o.OrderType, function (res) {
        if (res.error) alert(res.error.Message);
        else if (res.value != "0") alert(res.value);
        SearchOrder(1);
    });
}
function SetRate(i, add) {
    var o = osOrders[i], m = add ? "AddRate" : "SubRate";
    Controls_Rest_Manage_RestOrderSimple[m](o.UserId, add, function (res) {
        if (res.error) alert(res.error.Message);
        else alert("顾客 " + o.Name + " 的信誉现为 " + res.value);
        SearchOrder(1);
    });
}
function ShowCancel(i) {
    osCancel = osOrders[i];
    $os("spCancelOrderId").innerHTML = osCancel.OrderId;
    $os("tbCancelNote").value = "";
    $os("divCancel").style.display = "";
}
function SubmitCancel() {
    var o = osCancel;
    Controls_Rest_Manage_RestOrderSimple.SetOrderCancel(o.OrderId, -1, o.OrderType, parseInt($os("selCancelType").value, 10), $os("tbCancelNote").value, o.UserId, function (res) {
        if (res.error) alert(res.error.Message);
        else if (res.value != "1") alert(res.value);
        $os("divCancel").style.display = "none";
        SearchOrder(1);
    });
}
function ShowOrder(i) {
    var o = osOrders[i], m = o.OrderType == 1 ? "GetCommonOrderInfo" : "GetSuiteMenuOrderInfo";
    Controls_Rest_Manage_RestOrderSimple[m](o.OrderId, function (res) {
        var d = res.value, div = $os("divOrderDetail");
        if (res.error || d == null) { div.innerHTML = res.error ? res.error.Message : ""; return; }
        var html = "<h4>订单 " + d.Id + "（" + d.RestName + "）</h4>" + d.Name + " " + d.Phone + "<br/>" + d.Address + "<br/><ul>";
        for (var k = 0; k < d.DetailInfos.length; k++)
            html += "<li>" + d.DetailInfos[k].MenuName + (d.DetailInfos[k].MenuContent ? "（" + d.DetailInfos[k].MenuContent + "）" : "") + " × " + d.DetailInfos[k].Amount + " = " + d.DetailInfos[k].MenuSum + "</li>";
        div.innerHTML = html + "</ul>合计：" + d.Total + "　送餐费：" + d.DeliveryMoney + (d.Note ? "<br/>备注：" + d.Note : "");
    });
}
function FillAreas() {
    var q = osQuery();
    Controls_Rest_Manage_RestOrderSimple.GetAreaOrderList(q.rest, q.state, q.begin, q.end, "", function (res) {
        var sel = $os("selArea");
        sel.options.length = 1;
        if (res.value == null) return;
        for (var i = 0; i < res.value.Rows.length; i++) {
            var r = res.value.Rows[i];
            sel.options.add(new Option(r.areaName + "（" + r.orderCount + "）", r.areaId));
        }
    });
}
(function () {
    var type = $os("<%= hdType.ClientID %>").value;
    if (type == "") {
        $os("<%= tbBeginDeliverDate.ClientID %>").value = $os("<%= tbEndDeliverDate.ClientID %>").value = $os("<%= orderSimpleTime.ClientID %>").value;
    } else if (type == "preconsert") {
        $os("<%= tbBeginDeliverDate.ClientID %>").value = $os("<%= tbEndDeliverDate.ClientID %>").value = $os("<%= yudingtime.ClientID %>").value;
    }
    $os("selState").value = $os("<%= SoState.ClientID %>").value;
    $os("selRest").onchange = FillAreas;
    var rests = Controls_Rest_Manage_RestOrderSimple.SearchRestList("").value || [];
    for (var i = 0; i < rests.length; i++) $os("selRest").options.add(new Option(rests[i].Name, rests[i].RestId));
    var types = Controls_Rest_Manage_RestOrderSimple.OrderCancelTypeGetList().value;
    for (var i = 0; types && i < types.Rows.length; i++) $os("selCancelType").options.add(new Option(types.Rows[i].name, types.Rows[i].id));
    FillAreas();
    SearchOrder(1);
})();
</script>
