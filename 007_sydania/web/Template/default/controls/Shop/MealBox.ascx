<%@ Control Language="C#" Inherits="sydania.Web.Controls.Shop.MealBox" %>
<div id="divMealBox">
<h3>我的餐箱</h3>
<div id="divMealBoxMsg"></div>
<div id="divOrderTable"></div>
<p><a href="javascript:void(0)" onclick="orderClear()">清空餐箱</a></p>
<div id="restPromises" runat="server"></div>
<h3>送餐信息</h3>
<input type="hidden" id="MealBox_thistime" runat="server" />
<p>送餐日期：<span id="spDeliverDateShow" runat="server"></span>（<span id="spDeliverDate" runat="server"></span>）</p>
<p><label>送达时间：</label><select id="ddlDeliverTime" runat="server"></select></p>
<p><label>收餐人：</label><input type="text" id="tbName" runat="server" /></p>
<p><label>手机：</label><input type="text" id="tbMobile" runat="server" /></p>
<p><label>电话：</label><input type="text" id="tbPhone" runat="server" /> <label>分机：</label><input type="text" id="tbExtension" runat="server" size="6" /></p>
<p><label>送餐地址：</label><input type="text" id="tbAddress" runat="server" /></p>
<p><label>备注：</label><asp:TextBox ID="tbNote" runat="server" TextMode="MultiLine" Rows="2" /></p>
<p><input type="button" value="提交订单" onclick="submitOrder()" /></p>
</div>
<script type="text/javascript">
var MealBox_RestID = <%= MealBox_RestID %>, MealBoxIndex = <%= MealBoxIndex %>, MealBox_AreaID = 0, MealBox_AddressID = 0;
function MealBoxEl(id) {
    var ids = { tbName: "<%= FindControl("tbName").ClientID %>", tbMobile: "<%= FindControl("tbMobile").ClientID %>", tbPhone: "<%= FindControl("tbPhone").ClientID %>",
        tbExtension: "<%= FindControl("tbExtension").ClientID %>", tbAddress: "<%= FindControl("tbAddress").ClientID %>", tbNote: "<%= FindControl("tbNote").ClientID %>",
        ddlDeliverTime: "<%= FindControl("ddlDeliverTime").ClientID %>", spDeliverDate: "<%= FindControl("spDeliverDate").ClientID %>", spDeliverDateShow: "<%= FindControl("spDeliverDateShow").ClientID %>" };
    return document.getElementById(ids[id]);
}
function GetOrderTable() {
    MealBox.GetOrderTable(0, 0, MealBoxIndex, function (res) {
        if (res.error) { document.getElementById("divOrderTable").innerHTML = res.error.Message; return; }
        document.getElementById("divOrderTable").innerHTML = res.value.ListStr;
        MealBoxEl("spDeliverDate").innerHTML = res.value.DeliverDate;
        MealBoxEl("spDeliverDateShow").innerHTML = res.value.DeliverDateShow;
        LoadDeliverTime();
    });
    MealBox.getMsg(function (res) { if (!res.error) document.getElementById("divMealBoxMsg").innerHTML = res.value; });
}
function deleteMenu(restID, menuID, configID, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10) {
    MealBox.deleteMenu(restID, menuID, configID, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, 0, 0);
    GetOrderTable();
}
function deleteSMenu(restID, menuID) {
    MealBox.deleteSMenu(restID, menuID, 0, 0);
    GetOrderTable();
}
function ContentAmountAdd(index) { MealBox.ContentAmountAdd(index); GetOrderTable(); }
function ContentAmountSub(index) { MealBox.ContentAmountSub(index); GetOrderTable(); }
function orderClear() {
    if (!confirm("确定要清空餐箱吗？")) return;
    MealBox.orderClear(0, 0);
    GetOrderTable();
}
function LoadDeliverTime() {
    var info = MealBox.GetOrderOtherInfo().value;
    if (info != null) {
        MealBox_AreaID = info.AreaID;
        MealBox_AddressID = info.AddressID;
        if (MealBoxEl("tbName").value == "") MealBoxEl("tbName").value = info.Name;
        if (MealBoxEl("tbMobile").value == "") MealBoxEl("tbMobile").value = info.Mobile;
        if (MealBoxEl("tbPhone").value == "") MealBoxEl("tbPhone").value = info.Phone;
        if (MealBoxEl("tbAddress").value == "") MealBoxEl("tbAddress").value = info.Address;
    }
    var ddl = MealBoxEl("ddlDeliverTime"), selected = ddl.value || (info != null ? info.DeliverTime : "");
    var res = MealBox.GetDeliverTimeList(MealBox_RestID, MealBoxEl("spDeliverDate").innerHTML, MealBox_AreaID);
    if (res.error || res.value == null) return;
    ddl.options.length = 0;
    for (var i = 0; i < res.value.Rows.length; i++) {
        var row = res.value.Rows[i];
        ddl.options.add(new Option(row.text, row.value, false, row.value == selected));
    }
}
function submitOrder() {
    var alertRes = MealBox.getAlert(MealBox_AreaID, MealBox_RestID).value;
    if (alertRes.state == 0 || alertRes.state == -1) { alert(alertRes.alert); return; }
    if (alertRes.state == 1 && !confirm(alertRes.alert)) return;
    var phone = MealBoxEl("tbPhone").value;
    if (MealBoxEl("tbExtension").value != "") phone += "-" + MealBoxEl("tbExtension").value;
    var res = MealBox.SaveOrderOtherInfo(MealBox_RestID, MealBoxEl("spDeliverDate").innerHTML, MealBoxEl("ddlDeliverTime").value,
        MealBoxEl("tbName").value, phone, MealBoxEl("tbMobile").value, MealBox_AddressID, MealBox_AreaID,
        MealBoxEl("tbAddress").value, MealBoxEl("tbNote").value, false);
    while (!res.error && res.value.Result == -20) {
        if (!confirm(res.value.Message)) return;
        res = MealBox.submitOrderInfo(MealBox_RestID, false);
    }
    if (res.error) { alert(res.error.Message); return; }
    if (res.value.Result > 0) {
        alert(res.value.Message);
        location.href = "/Shop/Order/SuccessOrderInfo.aspx?orderId=" + res.value.OrderID + "&restid=" + MealBox_RestID;
    } else {
        alert(res.value.Message);
        GetOrderTable();
    }
}
GetOrderTable();
</script>
