<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestNewsManage" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 新闻管理</h2>
<p><a href="/Rest/Manage/RestManage_News.aspx">返回店铺列表</a>　<a href="/Rest/Manage/RestNewsAdd.aspx?restID=<%= RestID %>">发布新闻</a></p>
<p><label for="<%= ddlClass.ClientID %>">分类：</label><asp:DropDownList ID="ddlClass" runat="server" />
<label for="selState">状态：</label><select id="selState"><option value="-100">全部</option><option value="1">已发布</option><option value="0">未发布</option></select>
<input type="button" value="查询" onclick="GetList(null, 1)" /></p>
<div id="divList"></div>
<p id="pMsg"></p>
<script type="text/javascript">
var restID = <%= RestID %>, pageNo = 1;
function byId(id) { return document.getElementById(id); }
function GetList(obj, page) {
    if (page) pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestNewsManageTemplate.aspx?restID=" + restID + "&classID=" + byId("<%= ddlClass.ClientID %>").value + "&state=" + byId("selState").value + "&pageNo=" + pageNo, false);
    xhr.send(null);
    byId("divList").innerHTML = xhr.responseText;
}
function Done(r, msg) {
    if (r.value == "1") { byId("pMsg").innerHTML = msg; GetList(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value || "操作失败！");
}
function Delete(id) { if (confirm("确定删除这条新闻吗？")) Done(RestNewsManage.Delete(id), "新闻已删除。"); }
function UpdateState(id, state) { Done(RestNewsManage.UpdateState(id, state), state == 1 ? "新闻已发布。" : "新闻已停止发布。"); }
function RestNewsModify(id, rid) { location.href = "/Rest/Manage/RestNewsModify.aspx?restID=" + rid + "&restNewsID=" + id; }
GetList(null, 1);
</script>
