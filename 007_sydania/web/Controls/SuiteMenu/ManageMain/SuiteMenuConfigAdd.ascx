<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuConfigAdd" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 套餐配置</h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidSmClassID" runat="server" />
<asp:HiddenField ID="hidMenuID" runat="server" />
<asp:HiddenField ID="hidConfigID" runat="server" />
<p><label for="<%= selClass.ClientID %>">套餐类别：</label><select id="selClass" runat="server"></select>
<label for="<%= selMenuTable.ClientID %>">饭菜：</label><select id="selMenuTable" runat="server"></select></p>
<p><label for="<%= tbName.ClientID %>">配置名称：</label><asp:TextBox ID="tbName" runat="server" />
<label for="<%= tbPrice.ClientID %>">价格：</label><asp:TextBox ID="tbPrice" runat="server" Columns="6" />
<label for="<%= tbOrderNumber.ClientID %>">排序号：</label><asp:TextBox ID="tbOrderNumber" runat="server" Columns="4" Text="0" /></p>
<p>积分：<input type="radio" id="standrule" runat="server" name="rule" checked="true" /><label for="<%= standrule.ClientID %>">按店铺标准（每元 <asp:Label ID="spnIntegral" runat="server" /> 分）</label>
<input type="radio" id="sperule" runat="server" name="rule" /><label for="<%= sperule.ClientID %>">固定积分</label> <asp:TextBox ID="tbIntegral" runat="server" Columns="4" Text="0" /></p>
<p><input type="button" value="保存" onclick="Save()" /></p>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function selClassChange() {
    var r = SuiteMenuConfigAdd.SuiteMenuTableGet(restID(), parseInt(byId("<%= selClass.ClientID %>").value, 10)), sel = byId("<%= selMenuTable.ClientID %>");
    sel.options.length = 0;
    if (r.value) for (var i = 0; i < r.value.length; i++) sel.options.add(new Option(r.value[i].Name, r.value[i].ID));
}
function Save() {
    var spe = byId("<%= sperule.ClientID %>").checked;
    var r = SuiteMenuConfigAdd.Add(restID(), parseInt(byId("<%= hidConfigID.ClientID %>").value, 10), parseInt(byId("<%= selMenuTable.ClientID %>").value, 10) || 0,
        byId("<%= tbName.ClientID %>").value, byId("<%= tbPrice.ClientID %>").value, spe ? parseInt(byId("<%= tbIntegral.ClientID %>").value, 10) || 0 : 0,
        parseInt(byId("<%= tbOrderNumber.ClientID %>").value, 10) || 0, spe ? 1 : 0,
        spe ? parseInt(byId("<%= tbIntegral.ClientID %>").value, 10) || 0 : parseInt(byId("<%= spnIntegral.ClientID %>").innerHTML, 10) || 0);
    if (parseInt(r.value, 10) > 0) { alert("配置已保存。"); if (parent != window && parent.SMTableList) { parent.SMTableList(); parent.tb_remove(); } }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value == "0" ? "保存失败！" : r.value);
}
var cfg = SuiteMenuConfigAdd.SuiteMenuConfigGetInfo(parseInt(byId("<%= hidConfigID.ClientID %>").value, 10)).value;
if (cfg) {
    byId("<%= tbName.ClientID %>").value = cfg.Name; byId("<%= tbPrice.ClientID %>").value = cfg.Price; byId("<%= tbOrderNumber.ClientID %>").value = cfg.OrderNumber;
    byId(cfg.RuleMark == 1 ? "<%= sperule.ClientID %>" : "<%= standrule.ClientID %>").checked = true;
    if (cfg.RuleMark == 1) byId("<%= tbIntegral.ClientID %>").value = cfg.IntegralCount;
}
</script>
