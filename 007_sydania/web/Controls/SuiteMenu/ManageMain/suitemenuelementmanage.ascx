<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuElementManage" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 配品管理</h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidID" runat="server" Value="0" />
<p><label for="selElementClass">配品类别：</label><select id="selElementClass" onchange="GetList(null, 1)"></select></p>
<div id="divList"></div>
<p><label for="txtName">配品名称：</label><input type="text" id="txtName" />
<label for="txtAmount">提供份数：</label><input type="text" id="txtAmount" size="4" value="0" />
<label for="txtNote">说明：</label><input type="text" id="txtNote" />
<input type="button" value="保存配品" onclick="Save()" /> <input type="button" value="新配品" onclick="Edit(0)" /></p>
<p id="pMsg"></p>
<script type="text/javascript">
var pageNo = 1;
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function classID() { return parseInt(byId("selElementClass").value, 10); }
var cls = SuiteMenuElementManage.SuiteMenuElementClassGetList().value;
for (var i = 0; cls && i < cls.length; i++) byId("selElementClass").options.add(new Option(cls[i].Name, cls[i].ID));
function GetList(obj, page) {
    if (page) pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/SuiteMenu/ManageMain/SuiteMenuElementManageTemplate.aspx?restID=" + restID() + "&classID=" + classID() + "&pageNo=" + pageNo, false);
    xhr.send(null);
    byId("divList").innerHTML = xhr.responseText;
}
function Edit(id) {
    byId("<%= hidID.ClientID %>").value = id;
    var e = id > 0 ? SuiteMenuElementManage.SuiteMenuElementGetInfo(id).value : null;
    byId("txtName").value = e ? e[0].Name : ""; byId("txtAmount").value = e ? e[0].Amount : 0; byId("txtNote").value = e ? e[0].Note : "";
}
function Save() {
    var r = SuiteMenuElementManage.SuiteMenuElementAdd(restID(), parseInt(byId("<%= hidID.ClientID %>").value, 10), byId("txtName").value, classID(),
        parseInt(byId("txtAmount").value, 10) || 0, byId("txtNote").value);
    if (parseInt(r.value, 10) > 0) { byId("pMsg").innerHTML = "配品已保存。"; Edit(0); GetList(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value == "0" ? "保存失败！" : r.value);
}
function Delete(id) {
    if (!confirm("确定删除这个配品吗？")) return;
    var r = SuiteMenuElementManage.SuiteMenuElementDelete(id);
    byId("pMsg").innerHTML = r.value > 0 ? "配品已删除。" : r.value == -1 ? "您没有管理权限" : (r.error ? r.error.Message : "删除失败！");
    GetList();
}
GetList(null, 1);
</script>
