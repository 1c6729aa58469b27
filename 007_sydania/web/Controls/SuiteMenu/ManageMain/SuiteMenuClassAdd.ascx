<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuClassAdd" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 套餐类别</h3>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidID" runat="server" />
<p><label for="txtName">类别名称：</label><input type="text" id="txtName" />
<label for="txtOrderNumber">排序号：</label><input type="text" id="txtOrderNumber" size="4" value="0" /></p>
<p><label for="txtNote">说明：</label><input type="text" id="txtNote" size="40" /></p>
<p>供应日：<input type="checkbox" id="chkAll" onclick="SelAll(this.checked)" /><label for="chkAll">全选</label>
<asp:CheckBoxList ID="chkLstDeliverDay" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
<p>预订：<input type="radio" name="isReserve" id="rdoReserve1" /><label for="rdoReserve1">可以提前预订</label>
<input type="radio" name="isReserve" id="rdoReserve0" checked="checked" /><label for="rdoReserve0">不可提前预订</label></p>
<p><input type="button" value="保存" onclick="Save()" /></p>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function days() { return byId("<%= chkLstDeliverDay.ClientID %>").getElementsByTagName("input"); }
function SelAll(v) { var d = days(); for (var i = 0; i < d.length; i++) d[i].checked = v; }
function checkSelAll() { var d = days(), all = true; for (var i = 0; i < d.length; i++) all = all && d[i].checked; byId("chkAll").checked = all; }
function Save() {
    var d = days(), s = "";
    for (var i = 0; i < d.length; i++) s = (d[i].checked ? "1" : "0") + s;
    var r = SuiteMenuClassAdd.SMClassAdd(parseInt(byId("<%= hidRestID.ClientID %>").value, 10), parseInt(byId("<%= hidID.ClientID %>").value, 10),
        byId("txtName").value, parseInt(byId("txtOrderNumber").value, 10) || 0, byId("txtNote").value, s, byId("rdoReserve1").checked ? 1 : 0);
    if (parseInt(r.value, 10) > 0) { alert("套餐类别已保存。"); if (parent != window && parent.SMClassList) { parent.SMClassList(); parent.tb_remove(); } }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value == "0" ? "保存失败！" : r.value);
}
var id = parseInt(byId("<%= hidID.ClientID %>").value, 10);
if (id > 0) {
    var c = SuiteMenuClassAdd.SuiteMenuClassGetInfo(id).value;
    if (c) {
        byId("txtName").value = c.Name; byId("txtNote").value = c.Note; byId("txtOrderNumber").value = c.OrderNumber;
        byId(c.IsReserve == 1 ? "rdoReserve1" : "rdoReserve0").checked = true;
        var d = days();
        for (var i = 0; i < d.length; i++) d[i].checked = c.DayStr.charAt(c.DayStr.length - 1 - i) == "1";
        checkSelAll();
    }
}
</script>
