<%@ Page Language="C#" Inherits="Rest_order_QuicklyPlaceOrder" ValidateRequest="false" %>
<%@ Register Src="~/Controls/BriefnessTop.ascx" TagPrefix="uc" TagName="Controls_BriefnessTop" %>
<%@ Register Src="~/Controls/Shop/BottomNo51la1.ascx" TagPrefix="uc" TagName="Controls_Shop_BottomNo51la1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>电话订餐</title></head>
<body>
<form id="form1" runat="server">
<uc:Controls_BriefnessTop ID="BriefnessTop1" runat="server" />
<div id="divDemo" runat="server">您还没有申请电话订餐系统授权，暂不能使用电话订餐功能。</div>
<div id="divContent" runat="server">
    <h3><%= MealBox_RestName %> 电话订餐（餐厅编号 <asp:Label ID="lblrestId" runat="server" />）</h3>
    <div id="restPromises" runat="server"></div>
    <input type="hidden" id="MealBox_thistime" runat="server" />
    <input type="hidden" id="hdweekcount" runat="server" />
    <div>
        <label>来电号码：<input type="text" id="tbMobileS" runat="server" /></label>
        <input type="button" value="查找订餐人" onclick="FindCaller()" />
        <div id="divCallers"></div>
    </div>
    <div>
        <label>姓名：<input type="text" id="tbName" runat="server" /></label>
        <label>手机：<input type="text" id="tbMobile" runat="server" /></label>
        <label>电话：<input type="text" id="tbPhone" runat="server" /></label>
        <label>分机：<input type="text" id="tbExtension" runat="server" size="4" /></label><br />
        <label>楼宇/小区：<asp:TextBox ID="tbArea" runat="server" onkeyup="SuggestArea()" /></label>
        <input type="hidden" id="hdAreaId" value="0" />
        <label>详细地址：<input type="text" id="tbAddress" runat="server" /></label>
        <div id="divAreaSuggest"></div>
        送餐日期：<span id="spDeliverDate" runat="server"></span> <span id="spDeliverDateShow" runat="server"></span>
        <label>送餐时间：<select id="ddlDeliverTime" runat="server"></select></label>
        <label>备注：<asp:TextBox ID="tbNote" runat="server" /></label>
    </div>
    <div id="order" runat="server"></div>
    <ul id="week" runat="server"></ul>
    <div id="divMenuClass"></div>
    <div id="divMealList"></div>
    <h4>餐盒</h4>
    <div id="divMealBox"></div>
    <input type="button" value="清空餐盒" onclick="ClearMealBox()" />
    <input type="button" value="提交订单" onclick="SubmitPhoneOrder()" />
    <div id="divSubmitResult"></div>
</div>
<uc:Controls_Shop_BottomNo51la1 ID="BottomNo51la1_1" runat="server" />
</form>
<script type="text/javascript">
var qpRestId = <%= RestID %>, qpDate = "", qpCallers = [];
function $qp(id) { return document.getElementById(id); }
function GetMealBox() {
    Rest_order_QuicklyPlaceOrder.GetOrderTable(0, 0, <%= MealBoxIndex %>, function (res) {
        if (res.error) { $qp("divMealBox").innerHTML = res.error.Message; return; }
        $qp("divMealBox").innerHTML = res.value.ListStr;
        qpDate = res.value.DeliverDate;
        $qp("spDeliverDate").innerHTML = res.value.DeliverDate;
        $qp("spDeliverDateShow").innerHTML = res.value.DeliverDateShow;
    });
}
function MenuChang(i, date) {
    qpDate = date;
    $qp("spDeliverDate").innerHTML = date;
    $qp("spDeliverDateShow").innerHTML = "";
    GetMenuClass();
    GetDeliverTime();
}
function GetMenuClass() {
    Rest_order_QuicklyPlaceOrder.GetMenuClass(qpRestId, qpDate, function (res) {
        var list = res.value || [], html = "";
        for (var i = 0; i < list.length; i++) html += "<a href='javascript:GetMealList(" + list[i].ID + ")'>" + list[i].Name + "</a> ";
        $qp("divMenuClass").innerHTML = html == "" ? "这一天没有可订的套餐。" : "套餐分类：" + html;
        $qp("divMealList").innerHTML = "";
        if (list.length > 0) GetMealList(list[0].ID);
    });
}
function GetMealList(classId) {
    Rest_order_QuicklyPlaceOrder.GetMealListStr(qpRestId, qpDate, classId, 0, 1, 20, function (res) {
        $qp("divMealList").innerHTML = res.error ? res.error.Message : res.value.ListStr;
    });
}
function suiteMenuOrderAdd(restId, menuId, configId, integralCount, ruleMark) {
    var name = "rest" + restId + "_menu" + menuId + "_config" + configId + "_", m = [];
    for (var i = 1; i <= 10; i++) { var s = $qp(name + "M" + i); m.push(s ? parseInt(s.value, 10) : 0); }
    var amount = parseInt($qp(name + "txtAmount").value, 10) || 0;
    var r = Rest_order_QuicklyPlaceOrder.add2Order(restId, menuId, configId, amount, m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], 0, 0, qpDate, integralCount, ruleMark).value;
    if (r == -14) alert("请填写正确的份数！");
    else if (r == -16) alert("餐盒里已有其他日期的餐品，请先清空餐盒！");
    else if (r == -17) alert("本店不能预订这一天的餐品！");
    else if (r < 1) alert("放入餐盒失败（" + r + "）！");
    GetMealBox();
}
function deleteMenu(restId, menuId, configId, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10) {
    Rest_order_QuicklyPlaceOrder.deleteMenu(restId, menuId, configId, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, 0, 0);
    GetMealBox();
}
function deleteSMenu(restId, menuId) {
    Rest_order_QuicklyPlaceOrder.deleteSMenu(restId, menuId, 0, 0);
    GetMealBox();
}
function ContentAmountAdd(i) { Rest_order_QuicklyPlaceOrder.ContentAmountAdd(i); GetMealBox(); }
function ContentAmountSub(i) { Rest_order_QuicklyPlaceOrder.ContentAmountSub(i); GetMealBox(); }
function ClearMealBox() { Rest_order_QuicklyPlaceOrder.orderClear(0, 0); GetMealBox(); }
function FindCaller() {
    var no = $qp("tbMobileS").value;
    Rest_order_QuicklyPlaceOrder.GetUserInfo(no, no, function (res) {
        qpCallers = res.value ? res.value.Rows : [];
        var html = "";
        for (var i = 0; i < qpCallers.length; i++) {
            var u = qpCallers[i];
            html += "<li>" + u.name + " " + u.mobile + " " + u.phone + " " + u.areaName + " " + u.address
                + " <a href='javascript:UseCaller(" + i + ")'>使用</a> <a href='javascript:DeleteCaller(" + u.id + ")'>删除</a></li>";
        }
        $qp("divCallers").innerHTML = html == "" ? "没有找到这个号码的订餐人，请填写订餐人信息。" : "<ul>" + html + "</ul>";
        if (html == "") $qp("tbMobile").value = no;
    });
}
function UseCaller(i) {
    var u = qpCallers[i];
    $qp("tbName").value = u.name;
    $qp("tbMobile").value = u.mobile;
    $qp("tbPhone").value = u.phone;
    $qp("tbArea").value = u.areaName;
    $qp("tbAddress").value = u.address;
    SetArea(u.areaID);
}
function DeleteCaller(id) {
    Rest_order_QuicklyPlaceOrder.deleteUserInfo(id);
    FindCaller();
}
function SuggestArea() {
    Rest_order_QuicklyPlaceOrder.GetSuggestAreaList(0, 0, 0, $qp("tbArea").value, "", 1, 10, qpRestId, function (res) {
        var items = res.value ? res.value.Items : [], html = "";
        for (var i = 0; i < items.length; i++) html += "<a href='javascript:void(0)' onclick='PickArea(this," + items[i].Id + ")'>" + items[i].Name + "</a> ";
        $qp("divAreaSuggest").innerHTML = html;
    });
}
function PickArea(a, id) {
    $qp("tbArea").value = a.innerHTML;
    $qp("divAreaSuggest").innerHTML = "";
    SetArea(id);
}
function SetArea(id) {
    $qp("hdAreaId").value = id;
    Rest_order_QuicklyPlaceOrder.SaveOrderArea(id);
    GetDeliverTime();
}
function GetDeliverTime() {
    if ($qp("hdAreaId").value == "0") return;
    Rest_order_QuicklyPlaceOrder.GetDeliverTimeList(qpRestId, qpDate, parseInt($qp("hdAreaId").value, 10), function (res) {
        var sel = $qp("ddlDeliverTime");
        sel.options.length = 0;
        for (var i = 0; res.value && i < res.value.Rows.length; i++) sel.options.add(new Option(res.value.Rows[i].text, res.value.Rows[i].value));
    });
}
function SubmitPhoneOrder() {
    var phone = $qp("tbPhone").value + ($qp("tbExtension").value ? "-" + $qp("tbExtension").value : "");
    Rest_order_QuicklyPlaceOrder.SaveOrderOtherInfo(qpRestId, qpDate, $qp("ddlDeliverTime").value, $qp("tbName").value, phone, $qp("tbMobile").value,
        0, parseInt($qp("hdAreaId").value, 10), $qp("tbAddress").value, $qp("tbNote").value, false, function (res) {
            var r = res.value;
            $qp("divSubmitResult").innerHTML = res.error ? res.error.Message : r.Message + (r.Result > 0 ? "订单号：" + r.OrderID : "");
            GetMealBox();
        });
}
if ($qp("divMealBox") != null) {
    GetMealBox();
    qpDate = qpDate || $qp("spDeliverDate").innerHTML;
    GetMenuClass();
}
</script>
</body>
</html>
