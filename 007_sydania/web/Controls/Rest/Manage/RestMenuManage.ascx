<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuManage" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 菜品管理</h2>
<asp:HiddenField ID="hidRestID" runat="server" />
<p><a href="/Rest/Manage/RestManage_RestMenu.aspx">返回店铺列表</a>　<a href="javascript:AddMenu()">添加菜品</a>　<a href="javascript:ManageClass()">菜品分类</a></p>
<p><label for="<%= ddlMenuClass.ClientID %>">菜品分类：</label><asp:DropDownList ID="ddlMenuClass" runat="server" /></p>
<div id="divList"></div>
<p id="pMsg"></p>
<iframe id="ifrEdit" width="100%" height="900" frameborder="0"></iframe>
<script type="text/javascript">
var pageNo = 1;
function restID() { return document.getElementById("<%= hidRestID.ClientID %>").value; }
function menuClassID() { return document.getElementById("<%= ddlMenuClass.ClientID %>").value; }
function GetList(obj, page) {
    if (page) pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestMenuManageTemplate.aspx?restID=" + restID() + "&menuClassID=" + menuClassID() + "&pageNo=" + pageNo, false);
    xhr.send(null);
    document.getElementById("divList").innerHTML = xhr.responseText;
}
function ddlMenuClassChanged() { GetList(null, 1); }
function RefreshClass(dt) {
    var ddl = document.getElementById("<%= ddlMenuClass.ClientID %>"), v = ddl.value;
    ddl.options.length = 1;
    if (dt) for (var i = 0; i < dt.Rows.length; i++) ddl.options.add(new Option(dt.Rows[i].name, dt.Rows[i].id));
    ddl.value = v;
    if (ddl.selectedIndex < 0) ddl.selectedIndex = 0;
}
function AddMenu() { document.getElementById("ifrEdit").src = "/Rest/Manage/RestMenuAdd.aspx?restID=" + restID() + "&menuClassID=" + menuClassID(); }
function EditMenu(id) { document.getElementById("ifrEdit").src = "/Rest/Manage/RestMenuAdd.aspx?restID=" + restID() + "&menuTableID=" + id; }
function ManageClass() { document.getElementById("ifrEdit").src = "/Rest/Manage/RestMenuClass.aspx?restID=" + restID(); }
function Manage(id, o) {
    if (o == 1 && !confirm("确定删除这道菜吗？")) return;
    var r = RestMenuManage.Manage(id, o);
    if (r.value == "1") GetList();
    else document.getElementById("pMsg").innerHTML = r.error ? r.error.Message : r.value;
}
GetList(null, 1);
</script>
