<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestAdd2" %>
<h3>第二步：送餐信息 <asp:Label ID="lblRestName" runat="server" /></h3>
<span style="display:none"><asp:Label ID="lblID" runat="server" /></span>
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="您的餐馆不提供送餐服务，不用填写送餐信息。" />
<table id="tblRest" runat="server">
<tr><td><label for="<%= ddlReserveDays.ClientID %>">可提前预订天数：</label></td><td><asp:DropDownList ID="ddlReserveDays" runat="server"><asp:ListItem Value="0" Text="不接受预订" /><asp:ListItem Value="1" Text="1天" /><asp:ListItem Value="2" Text="2天" /><asp:ListItem Value="3" Text="3天" /><asp:ListItem Value="7" Text="7天" /></asp:DropDownList></td></tr>
<tr><td>预订菜单：</td><td><asp:RadioButton ID="rdbReserveMenuMode0" runat="server" GroupName="reserveMenuMode" Text="按下单当天的菜单" Checked="true" /> <asp:RadioButton ID="rdbReserveMenuMode1" runat="server" GroupName="reserveMenuMode" Text="按送餐当天的菜单" /></td></tr>
<tr><td><label for="<%= tbUpdateCyc.ClientID %>">菜单更新周期（天）：</label></td><td><asp:TextBox ID="tbUpdateCyc" runat="server" Columns="4" Text="7" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbUpdateCyc" Display="Dynamic" ErrorMessage="请填写菜单更新周期！" Text="*" />
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="tbUpdateCyc" Type="Integer" MinimumValue="1" MaximumValue="365" Display="Dynamic" ErrorMessage="菜单更新周期要填1到365之间的天数！" Text="*" /></td></tr>
<tr><td>送餐时段：</td><td><asp:ListBox ID="lbDeliverTime" runat="server" Rows="4" Width="120" /><span style="display:none"><asp:TextBox ID="tbDeliverTime" runat="server" /></span><br />
<asp:DropDownList ID="ddlStartTime" runat="server" />:<asp:DropDownList ID="ddlStartMin" runat="server" /> 至 <asp:DropDownList ID="ddlEndTime" runat="server" />:<asp:DropDownList ID="ddlEndMin" runat="server" />
<input type="button" value="添加时段" onclick="timeAdd('deliver')" /> <input type="button" value="删除选中时段" onclick="timeDel('deliver')" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbDeliverTime" Display="Dynamic" ErrorMessage="请至少添加一个送餐时段！" Text="*" /></td></tr>
<tr><td>营业时段：</td><td><asp:ListBox ID="BusinessTime_row" runat="server" Rows="4" Width="120" /><span style="display:none"><asp:TextBox ID="tbBusinessTime_row" runat="server" /></span><br />
<asp:DropDownList ID="BusinessStartTime" runat="server" />:<asp:DropDownList ID="BusinessStartMin" runat="server" /> 至 <asp:DropDownList ID="BusinessEndTime" runat="server" />:<asp:DropDownList ID="BusinessEdnMin" runat="server" />
<input type="button" value="添加时段" onclick="timeAdd('business')" /> <input type="button" value="删除选中时段" onclick="timeDel('business')" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="tbBusinessTime_row" Display="Dynamic" ErrorMessage="请至少添加一个营业时段！" Text="*" /></td></tr>
<tr><td><label for="<%= tbResponseTime.ClientID %>">送餐响应时间（分钟）：</label></td><td><asp:TextBox ID="tbResponseTime" runat="server" Columns="4" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbResponseTime" Display="Dynamic" ErrorMessage="请填写送餐响应时间！" Text="*" />
<asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="tbResponseTime" Type="Integer" MinimumValue="1" MaximumValue="999" Display="Dynamic" ErrorMessage="送餐响应时间要填1到999之间的分钟数！" Text="*" /></td></tr>
<tr><td><label for="<%= tbDeliverMoney.ClientID %>">起送金额（元）：</label></td><td><asp:TextBox ID="tbDeliverMoney" runat="server" Columns="4" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbDeliverMoney" Display="Dynamic" ErrorMessage="请填写起送金额！" Text="*" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="tbDeliverMoney" Type="Integer" MinimumValue="0" MaximumValue="9999" Display="Dynamic" ErrorMessage="起送金额要填0到9999之间的整数！" Text="*" /></td></tr>
<tr><td><label for="<%= tbSenderAmount.ClientID %>">每次最多送餐份数：</label></td><td><asp:TextBox ID="tbSenderAmount" runat="server" Columns="4" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbSenderAmount" Display="Dynamic" ErrorMessage="请填写每次最多送餐份数！" Text="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="tbSenderAmount" Type="Integer" MinimumValue="1" MaximumValue="9999" Display="Dynamic" ErrorMessage="每次最多送餐份数要填1到9999之间的整数！" Text="*" /></td></tr>
<tr><td><label for="<%= tbDeliverArea.ClientID %>">送餐范围说明：</label></td><td><asp:TextBox ID="tbDeliverArea" runat="server" Columns="40" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="tbDeliverArea" Display="Dynamic" ErrorMessage="请填写送餐范围说明！" Text="*" /></td></tr>
<tr><td>送餐备注：</td><td><FCKeditorV2:FCKeditor ID="tbDeliverNote" runat="server" /></td></tr>
<tr><td>送达的楼宇：</td><td><asp:DropDownList ID="ddlProvince" runat="server" /> <asp:DropDownList ID="ddlCity" runat="server" /> <asp:DropDownList ID="ddlRegion" runat="server" /> <asp:DropDownList ID="ddlZone" runat="server" /> <asp:DropDownList ID="ddlBuildingClass" runat="server" />
<span style="display:none"><asp:TextBox ID="tbProvinceValue" runat="server" /><asp:TextBox ID="tbCityValue" runat="server" /><asp:TextBox ID="tbRegionValue" runat="server" /><asp:TextBox ID="tbZoneValue" runat="server" /><asp:TextBox ID="tbRestArea" runat="server" /></span>
<table><tr><td>已验证的楼宇<br /><asp:ListBox ID="lbArea" runat="server" SelectionMode="Multiple" Rows="8" Width="150" /></td>
<td>未验证的楼宇<br /><asp:ListBox ID="lbAreaNoChecked" runat="server" SelectionMode="Multiple" Rows="8" Width="150" /></td>
<td><input type="button" value="送达 &gt;&gt;" onclick="areaAdd()" /><br /><input type="button" value="&lt;&lt; 取消" onclick="areaDel()" /></td>
<td>本店送达的楼宇<br /><asp:ListBox ID="lbRestArea" runat="server" SelectionMode="Multiple" Rows="8" Width="150" /></td></tr></table></td></tr>
<tr><td colspan="2"><asp:Button ID="btnPrev" runat="server" OnClick="btnPrev_Click" Text="上一步" CausesValidation="false" /> <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存，下一步" OnClientClick="listsUnselect()" /></td></tr>
</table>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" ShowSummary="true" />
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function fillSelect(sel, r, first) {
    sel.options.length = 0;
    if (first != null) sel.options.add(new Option(first, "0"));
    if (r && r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
}
function provinceChanged(o) {
    byId("<%= tbProvinceValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlCity.ClientID %>"), o.value > 0 ? Address.GetCity(parseInt(o.value)) : null, "城市");
    cityChanged(byId("<%= ddlCity.ClientID %>"));
}
function cityChanged(o) {
    byId("<%= tbCityValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlRegion.ClientID %>"), o.value > 0 ? Address.GetRegion(parseInt(o.value)) : null, "地区");
    regionChanged(byId("<%= ddlRegion.ClientID %>"));
}
function regionChanged(o) {
    byId("<%= tbRegionValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlZone.ClientID %>"), o.value > 0 ? Address.GetZone(parseInt(o.value)) : null, "片区");
    zoneChanged(byId("<%= ddlZone.ClientID %>"));
}
function zoneChanged(o) { byId("<%= tbZoneValue.ClientID %>").value = o.value; buildingClassChanged(); }
function buildingClassChanged() {
    var zone = parseInt(byId("<%= tbZoneValue.ClientID %>").value), cls = parseInt(byId("<%= ddlBuildingClass.ClientID %>").value);
    fillSelect(byId("<%= lbArea.ClientID %>"), zone > 0 ? Address.GetArea(zone, cls, 1) : null, null);
    fillSelect(byId("<%= lbAreaNoChecked.ClientID %>"), zone > 0 ? Address.GetArea(zone, cls, 0) : null, null);
}
function listText(lb) {
    var s = "";
    for (var i = 0; i < lb.options.length; i++) s += lb.options[i].value + "|";
    return s;
}
function areaAdd() {
    var to = byId("<%= lbRestArea.ClientID %>"), from = [byId("<%= lbArea.ClientID %>"), byId("<%= lbAreaNoChecked.ClientID %>")];
    for (var k = 0; k < from.length; k++)
        for (var i = 0; i < from[k].options.length; i++) {
            var o = from[k].options[i];
            if (o.selected && ("|" + listText(to)).indexOf("|" + o.value + "|") < 0) to.options.add(new Option(o.text, o.value));
        }
    byId("<%= tbRestArea.ClientID %>").value = listText(to);
}
function areaDel() {
    var lb = byId("<%= lbRestArea.ClientID %>");
    for (var i = lb.options.length - 1; i >= 0; i--) if (lb.options[i].selected) lb.remove(i);
    byId("<%= tbRestArea.ClientID %>").value = listText(lb);
}
var timeLists = {
    deliver: ["<%= lbDeliverTime.ClientID %>", "<%= tbDeliverTime.ClientID %>", "<%= ddlStartTime.ClientID %>", "<%= ddlStartMin.ClientID %>", "<%= ddlEndTime.ClientID %>", "<%= ddlEndMin.ClientID %>"],
    business: ["<%= BusinessTime_row.ClientID %>", "<%= tbBusinessTime_row.ClientID %>", "<%= BusinessStartTime.ClientID %>", "<%= BusinessStartMin.ClientID %>", "<%= BusinessEndTime.ClientID %>", "<%= BusinessEdnMin.ClientID %>"]
};
function timeAdd(kind) {
    var t = timeLists[kind], lb = byId(t[0]);
    var s = parseFloat(byId(t[2]).value + "." + byId(t[3]).value), e = parseFloat(byId(t[4]).value + "." + byId(t[5]).value);
    if (s >= e) { alert("结束时间要晚于开始时间！"); return; }
    var v = byId(t[2]).value + "." + byId(t[3]).value + "-" + byId(t[4]).value + "." + byId(t[5]).value;
    if (("|" + listText(lb)).indexOf("|" + v + "|") >= 0) { alert("这个时段已经添加过了！"); return; }
    lb.options.add(new Option(v, v));
    byId(t[1]).value = listText(lb);
}
function timeDel(kind) {
    var t = timeLists[kind], lb = byId(t[0]);
    for (var i = lb.options.length - 1; i >= 0; i--) if (lb.options[i].selected) lb.remove(i);
    byId(t[1]).value = listText(lb);
}
function listsUnselect() {
    var ids = ["<%= lbArea.ClientID %>", "<%= lbAreaNoChecked.ClientID %>", "<%= lbRestArea.ClientID %>", "<%= lbDeliverTime.ClientID %>", "<%= BusinessTime_row.ClientID %>"];
    for (var i = 0; i < ids.length; i++) if (byId(ids[i])) byId(ids[i]).selectedIndex = -1;
}
(function () {
    if (!byId("<%= lbArea.ClientID %>")) return;
    for (var k in timeLists) {
        var t = timeLists[k];
        for (var j = 2; j <= 4; j += 2) { fillSelect(byId(t[j]), null, null); for (var h = 0; h < 24; h++) byId(t[j]).options.add(new Option(h, h)); }
        for (var j = 3; j <= 5; j += 2) { fillSelect(byId(t[j]), null, null); var m = ["00", "15", "30", "45"]; for (var i = 0; i < m.length; i++) byId(t[j]).options.add(new Option(m[i], m[i])); }
        byId(t[2]).value = k == "deliver" ? "11" : "9"; byId(t[4]).value = k == "deliver" ? "13" : "19";
    }
    buildingClassChanged();
})();
</script>
