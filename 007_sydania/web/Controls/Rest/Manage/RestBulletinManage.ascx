<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestBulletinManage" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 公告管理</h2>
<asp:HiddenField ID="hidRestID" runat="server" />
<p><a href="/Rest/Manage/RestManage_Bulletin.aspx">返回店铺列表</a>　<a href="/Rest/Manage/RestBulletinAdd.aspx?restID=<%= RestID %>">发布公告</a></p>
<p><label for="<%= ddlClass.ClientID %>">分类：</label><asp:DropDownList ID="ddlClass" runat="server" />
<label for="selState">状态：</label><select id="selState"><option value="-100">全部</option><option value="1">已发布</option><option value="0">未发布</option></select>
<label for="<%= tbStartDate.ClientID %>">发布日期从</label><asp:TextBox ID="tbStartDate" runat="server" Columns="10" />
<label for="<%= tbEndDate.ClientID %>">到</label><asp:TextBox ID="tbEndDate" runat="server" Columns="10" />
<input type="button" value="查询" onclick="GetList(null, 1)" /></p>
<div id="divList"></div>
<p id="pMsg"></p>
<script type="text/javascript">
var restID = <%= RestID %>, pageNo = 1;
function byId(id) { return document.getElementById(id); }
byId("selState").value = "<%= State %>";
if (byId("selState").selectedIndex < 0) byId("selState").selectedIndex = 0;
function GetList(obj, page) {
    if (page) pageNo = page;
    var url = "/Rest/Manage/RestBulletinManageTemplate.aspx?restID=" + restID + "&classID=" + byId("<%= ddlClass.ClientID %>").value
        + "&state=" + byId("selState").value + "&pageNo=" + pageNo;
    var s = byId("<%= tbStartDate.ClientID %>").value, e = byId("<%= tbEndDate.ClientID %>").value;
    if (s != "" && e != "") url += "&startDate=" + encodeURIComponent(s) + "&endDate=" + encodeURIComponent(e);
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, false);
    xhr.send(null);
    byId("divList").innerHTML = xhr.responseText;
}
function Done(r, msg) {
    if (r.value == "1") { byId("pMsg").innerHTML = msg; GetList(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : (r.value || "操作失败！");
}
function Delete(id) { if (confirm("确定删除这条公告吗？")) Done(RestBulletinManage.Delete(id), "公告已删除。"); }
function UpdateState(id, state) { Done(RestBulletinManage.UpdateState(id, state), state == 1 ? "公告已发布。" : "公告已停止发布。"); }
function RestBulletinModify(id, rid) { location.href = "/Rest/Manage/RestBulletinModify.aspx?restID=" + rid + "&restBulletinID=" + id; }
GetList(null, 1);
</script>
