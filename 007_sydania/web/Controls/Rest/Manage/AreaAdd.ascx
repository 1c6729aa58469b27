<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.AreaAdd" %>
<input type="hidden" id="hidID" runat="server" />
<table>
<tr><td><label for="<%= tbName.ClientID %>">楼宇名称：</label></td><td><asp:TextBox ID="tbName" runat="server" MaxLength="50" /></td></tr>
<tr><td>所在地区：</td><td><asp:DropDownList ID="ddlProvince" runat="server" /> <asp:DropDownList ID="ddlCity" runat="server" /> <asp:DropDownList ID="ddlRegion" runat="server" /> <asp:DropDownList ID="ddlZone" runat="server" />
<span style="display:none"><asp:TextBox ID="tbProvinceValue" runat="server" /><asp:TextBox ID="tbCityValue" runat="server" /><asp:TextBox ID="tbRegionValue" runat="server" /><asp:TextBox ID="tbZoneValue" runat="server" /></span></td></tr>
<tr><td><label for="<%= ddlBuildingClass.ClientID %>">物业类型：</label></td><td><asp:DropDownList ID="ddlBuildingClass" runat="server" /></td></tr>
<tr><td><label for="<%= tbAddress.ClientID %>">地址：</label></td><td><asp:TextBox ID="tbAddress" runat="server" MaxLength="100" Columns="40" /></td></tr>
<tr><td><label for="<%= tbNote.ClientID %>">说明：</label></td><td><asp:TextBox ID="tbNote" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
<tr><td><label for="<%= tbMapInfo.ClientID %>">地图位置：</label></td><td><asp:TextBox ID="tbMapInfo" runat="server" />（格式：城市|X|Y）</td></tr>
</table>
<p><input type="button" value="提交" onclick="areaSave()" /> <span id="spAreaMsg"></span></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function fillSelect(sel, r, first) {
    sel.options.length = 0;
    sel.options.add(new Option(first, "0"));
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
function zoneChanged(o) { byId("<%= tbZoneValue.ClientID %>").value = o.value; }
function areaSave() {
    var v = function (id) { return byId(id).value; };
    var r = sydania.Web.Controls.Rest.Manage.AreaAdd.Add(parseInt(v("<%= hidID.ClientID %>")), v("<%= tbName.ClientID %>"), parseInt(v("<%= tbProvinceValue.ClientID %>")),
        parseInt(v("<%= tbCityValue.ClientID %>")), parseInt(v("<%= tbRegionValue.ClientID %>")), parseInt(v("<%= tbZoneValue.ClientID %>")),
        parseInt(v("<%= ddlBuildingClass.ClientID %>")), v("<%= tbAddress.ClientID %>"), v("<%= tbNote.ClientID %>"), v("<%= tbMapInfo.ClientID %>"));
    if (r.value == "1") { alert("提交成功，请等待审核！"); location.href = "/Rest/Manage/AreaAdd.aspx"; }
    else byId("spAreaMsg").innerHTML = r.value || r.error.Message;
}
</script>
