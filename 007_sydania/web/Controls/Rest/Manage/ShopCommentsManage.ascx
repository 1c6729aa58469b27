<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.ShopCommentsManage" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 留言管理</h2>
<input type="hidden" id="hidRestID" runat="server" />
<p><a href="/Rest/Manage/RestManage_Comments.aspx">返回店铺列表</a>　<a id="lnkCommentsAdd" runat="server" href="/Rest/Manage/ShopCommentsAdd.aspx?restID={0}">添加留言</a></p>
<p><label for="<%= ddlAuditing.ClientID %>">审核状态：</label><asp:DropDownList ID="ddlAuditing" runat="server">
<asp:ListItem Value="-2" Text="全部" /><asp:ListItem Value="0" Text="未审核" /><asp:ListItem Value="1" Text="已审核" /><asp:ListItem Value="-1" Text="作废" />
</asp:DropDownList></p>
<div id="divList"></div>
<p id="pMsg"></p>
<script type="text/javascript">
var pageNo = 1;
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function GetList(a, b) {
    pageNo = typeof a == "number" ? a : (b || pageNo);
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/ShopCommentsManageTemplate.aspx?restID=" + restID() + "&auditing=" + byId("<%= ddlAuditing.ClientID %>").value + "&pageNo=" + pageNo, false);
    xhr.send(null);
    byId("divList").innerHTML = xhr.responseText;
}
function Done(r, msg) {
    if (r.value == "1") { byId("pMsg").innerHTML = msg; GetList(pageNo); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value == "0" ? "操作失败！" : r.value);
}
function Delete(id) { if (confirm("确定删除这条留言吗？")) Done(ShopCommentsManage.Delete(id, restID()), "留言已删除。"); }
function Auditing(id, state) { Done(ShopCommentsManage.Auditing(id, restID(), state), state == 1 ? "留言已审核。" : state == -1 ? "留言已作废。" : "留言已改为未审核。"); }
function ReplySave(id) { Done(ShopCommentsManage.ReplySave(id, byId("reply" + id).value), "回复已保存。"); }
GetList(1);
</script>
